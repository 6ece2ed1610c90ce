/*
 * Wraps one DiKesabrennstoff data item as a RecordId record with a single string property,
 * Bezeichnung. Ditem creates the item lazily, IdGetter and IdSetter pass its Id to the base,
 * writes go through SetPropValue, and LoadProperty reads the BEZEICHNUNG column straight into the
 * item.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Enthaelt Brennstoffe für KESA-Anbindung</summary>
    public class EKesabrennstoff : RecordId
    {
        private DiKesabrennstoff ditem;

        public DiKesabrennstoff Ditem => ditem ?? (ditem = CreateDataItem() as DiKesabrennstoff);

        protected override DiBase CreateDataItem() => new DiKesabrennstoff();

        protected override int? IdGetter() => Ditem.Id;

        protected override void IdSetter(int? value) => Ditem.Id = value;

        /// <summary>
        /// No defaults are set, so Bezeichnung starts null.
        /// </summary>
        public EKesabrennstoff() : base()
        { }

        #region Properties
        public string Bezeichnung
        {
            get { return Ditem.Bezeichnung; }
            set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value, true); }
        }
        #endregion Properties

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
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
