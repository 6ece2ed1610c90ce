/*
 * Wraps one DiGebaeude data item as a RecordId record, created lazily through Ditem and sharing
 * its Id through IdGetter and IdSetter. The two string properties pass writes through
 * SetPropValue, while LoadProperty copies reader columns straight into the data item.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Beinhaltet alle Gebaeude.</summary>
    public class EGebaeude : RecordId
    {
        private DiGebaeude ditem;

        public DiGebaeude Ditem => ditem ?? (ditem = CreateDataItem() as DiGebaeude);

        protected override DiBase CreateDataItem() => new DiGebaeude();

        protected override int? IdGetter() => Ditem.Id;

        protected override void IdSetter(System.Int32? value) => Ditem.Id = value;

        /// <summary>
        /// Setting both strings to null restates a fresh item's defaults, but it also forces Ditem
        /// to create the item at construction.
        /// </summary>
        public EGebaeude() : base()
        {
            Ditem.Objektnr = null;
            Ditem.Bezeichnung = null;
        }

        #region Properties
        public String Objektnr
        {
            get { return Ditem.Objektnr; }
            set { Ditem.Objektnr = SetPropValue("Objektnr", Ditem.Objektnr, value, true); }
        }

        public String Bezeichnung
        {
            get { return Ditem.Bezeichnung; }
            set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value, true); }
        }
        #endregion Properties

        /// <summary>
        /// Matched columns break out of the switch to the shared return true; unmatched names
        /// return the base result instead.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                case "OBJEKTNR":
                    Ditem.Objektnr = reader.ReadStringValue(index);
                    break;

                case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadStringValue(index);
                    break;

                default:
                    return base.LoadProperty(reader, propName, index);
            }

            return true;
        }
    }
}
