/*
 * Extends ESketch with an IsNew flag and an SCID value for ISCIDRec. IsInserted reports IsNew, and
 * Refresh clears IsNew before the base refresh.
 */
using ValreVio;
using MeldaVex.DBConnection;
using LorleVel;

namespace PDF.Records.EntityEnhanced
{
    public class PSketch : ESketch, IEntityBase, ISCIDRec
    {
        private bool isNew;
        public bool IsNew
        {
            get => isNew;
            set => isNew = this.SetPropValue("isNew", isNew, value);
        }

        /// <summary>
        /// SCID is a plain auto-property. SetSCID and GetSCID only write and read it.
        /// </summary>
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

        public override bool Refresh( IDataTransaction trans)
        {
            // The flag is cleared whether or not the base refresh succeeds.
            IsNew = false;
            return base.Refresh( trans );
        }
    }
}
