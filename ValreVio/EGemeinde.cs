/*
 * Wraps one DiGemeinde data item as a RecordId record, created lazily through Ditem and sharing
 * its Id through IdGetter and IdSetter. Its four properties store whatever SetPropValue returns,
 * and LoadProperty copies reader columns straight into the data item.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Beinhaltet alle Gemeinden.</summary>
    public class EGemeinde : RecordId
    {
        private DiGemeinde ditem;

        public DiGemeinde Ditem => ditem ?? (ditem = CreateDataItem() as DiGemeinde);

        protected override DiBase CreateDataItem() => new DiGemeinde();

        protected override int? IdGetter() => Ditem.Id;

        protected override void IdSetter(System.Int32? value) => Ditem.Id = value;

        /// <summary>
        /// Only Nr gets a default, 0, written directly to the item; Gemeinde, Person and
        /// Lastchangeid stay null on a new record.
        /// </summary>
        public EGemeinde() : base()
        {
            Ditem.Nr = 0;
        }

        #region Properties
        public int? Nr
        {
            get { return Ditem.Nr; }
            set { Ditem.Nr = SetPropValue("Nr", Ditem.Nr, value, true); }
        }

        public string Gemeinde
        {
            get { return Ditem.Gemeinde; }
            set { Ditem.Gemeinde = SetPropValue("Gemeinde", Ditem.Gemeinde, value, true); }
        }

        public int? Person
        {
            get { return Ditem.Person; }
            set { Ditem.Person = SetPropValue("Person", Ditem.Person, value, true); }
        }

        public int? Lastchangeid
        {
            get { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); }
        }
        #endregion Properties

        /// <summary>
        /// Labels compare ordinally with what CheckPrefix returns; NR, PERSON and LASTCHANGEID use
        /// ReadIntValue for the nullable ints, and GEMEINDE uses ReadStringValue. Handled columns
        /// fall out of the switch to return true.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                case "NR":
                    Ditem.Nr = reader.ReadIntValue(index);
                    break;

                case "GEMEINDE":
                    Ditem.Gemeinde = reader.ReadStringValue(index);
                    break;

                case "PERSON":
                    Ditem.Person = reader.ReadIntValue(index);
                    break;

                case "LASTCHANGEID":
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    break;

                default:
                    return base.LoadProperty(reader, propName, index);
            }

            return true;
        }
    }
}
