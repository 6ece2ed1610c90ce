/*
 * Adds a building value and an insert flag to a storey entity, both set through SetPropValue;
 * loading reads the building from its reader column, and Refresh clears the flag that IsInserted
 * reports.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;
using System.Data;

namespace PDF.Records.EntityEnhanced
{
    public class PStockwerk : EStockwerk, IEntityBase, ISCIDRec
    {

        private string gebaeude;
        public string Gebaeude
        {
            get => gebaeude;
            set => gebaeude = this.SetPropValue( "Gebaeude", gebaeude, value );
        }

        private bool isNew;
        public bool IsNew
        {
            get => isNew;
            set => isNew = this.SetPropValue("isNew", isNew, value);
        }

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            string cmp = CheckPrefix( propName );
            // Any name other than GEBAEUDE after CheckPrefix falls through to the base loader.
            if (cmp == "GEBAEUDE")
            {
                // Writes the field directly, so loading skips SetPropValue.
                gebaeude = reader.ReadStringValue( index);
                return true;
            }
            return base.LoadProperty( reader, propName, index );
        }
        public int? SCID { get; set; }
        public void SetSCID(int? scid)
        {
            SCID = scid;
        }
        public int? GetSCID()
        {
            return SCID;
        }
        public bool IsInserted()
        {
            return IsNew;
        }

        public override bool Refresh(IDataTransaction trans)
        {
            // Cleared before the base refresh runs, so IsInserted reports false afterwards
            // whatever that call returns.
            IsNew = false;
            return base.Refresh(trans);
        }
    }
}
