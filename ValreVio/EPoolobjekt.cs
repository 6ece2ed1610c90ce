/*
 * Wraps a small holder of Poolid, Objekt and Sortnr in a record class built the same way as
 * EPersonendaten. Ditem is created lazily and holds the Id, setters go through SetPropValue, and
 * LoadProperty fills Ditem straight from a data reader.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class DiPoolobjekt : DiId
    {
        [DbProperty]
        public int? Poolid { get; set; }
        [DbProperty]
        public string Objekt { get; set; }
        [DbProperty]
        public short? Sortnr { get; set; }
    }

    /// <summary>
    /// Redundante Daten für Objekte
    /// </summary>
    public class EPoolobjekt : RecordId
    {
        /// <summary>
        /// The as cast yields null if an override of CreateDataItem returns a type other than
        /// DiPoolobjekt.
        /// </summary>
        DiPoolobjekt ditem; public DiPoolobjekt Ditem
        { get { return ditem ?? (ditem = CreateDataItem() as DiPoolobjekt); } }
        protected override DiBase CreateDataItem()
        {
            return new DiPoolobjekt();
        }

        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Poolid starts at 0 rather than null while Sortnr is left null, so a new record reads
        /// back 0 and null for them.
        /// </summary>
        public EPoolobjekt()
        {
            Ditem.Poolid = 0;
            Ditem.Objekt = null;
        }

        #region Properties

        public int? Poolid
        {
            get { return Ditem.Poolid; }
            set
            {
                Ditem.Poolid = this.SetPropValue(
                    nameof(Poolid), Ditem.Poolid, value, true);
            }
        }

        public string Objekt
        {
            get { return Ditem.Objekt; }
            set
            {
                Ditem.Objekt = this.SetPropValue(
                    nameof(Objekt), Ditem.Objekt, value, true);
            }
        }

        public short? Sortnr
        {
            get { return Ditem.Sortnr; }
            set
            {
                Ditem.Sortnr = this.SetPropValue(
                    nameof(Sortnr), Ditem.Sortnr, value, true);
            }
        }
        #endregion Properties

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // POOLID, OBJEKT and SORTNR are written straight into Ditem and return true. Any other
            // name returns whatever base.LoadProperty returns for it.
            switch (CheckPrefix(propName))
            {
                case "POOLID":
                    Ditem.Poolid = reader.ReadIntValue(index); break;
                case "OBJEKT":
                    Ditem.Objekt = reader.ReadStringValue(index); break;
                case "SORTNR":
                    Ditem.Sortnr = reader.ReadShortValue(index); break;
                default:
                    return base.LoadProperty(reader, propName, index);
            }
            return true;
        }
    }
}
