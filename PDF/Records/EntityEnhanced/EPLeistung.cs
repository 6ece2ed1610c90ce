/*
 * Adds two lazily created sub-records, BRENNSTOFF and ERSCHWERNIS, to EVwLeistung. Each getter
 * builds and registers its record on first read. The RegisterSubRecord override keeps both fields
 * pointing at whatever instance is registered under those names.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;
using QuaneNo.Base;

namespace PDF.Records.EntityEnhanced
{
    public class PLeistung : EVwLeistung, IEntityBase
    {
        private EBrennstoff brst;
        public EBrennstoff Brst
        {
            get
            {
                if (brst != null)
                    return brst;

                brst = new EBrennstoff();
                // Registration passes through the override, so brst is set to this same instance
                // again.
                RegisterSubRecord("BRENNSTOFF", brst);
                return brst;
            }
            // Assigning directly skips registration, so the base record does not learn of the new
            // value.
            set => brst = value;
        }

        private EErschwernis erschw;
        public EErschwernis Erschw
        {
            get
            {
                if (erschw != null)
                    return erschw;
                erschw = new EErschwernis();
                RegisterSubRecord("ERSCHWERNIS", erschw);
                return erschw;
            }
            set => erschw = value;
        }

        /// <summary>
        /// A record whose type or name does not match is still registered with the base but is not
        /// cached.
        /// </summary>
        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);
            if (subRec is EBrennstoff && name.Equals( "BRENNSTOFF" ))
                brst = (EBrennstoff)subRec;
            if (subRec is EErschwernis && name.Equals( "ERSCHWERNIS" ))
                erschw = (EErschwernis)subRec;
        }
    }
}
