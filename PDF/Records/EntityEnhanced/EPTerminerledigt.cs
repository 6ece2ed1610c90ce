/*
 * Extends ETerminerledigt with a TERMINTYP sub-record. It is created and registered on first read
 * of STermintyp and cached by the RegisterSubRecord override.
 */
using ValreVio;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    public class PTerminErledigt : ETerminerledigt, IEntityBase
    {
        private ETermintypen stermintyp;

        public ETermintypen STermintyp
        {
            get
            {
                if (stermintyp != null)
                    return stermintyp;
                stermintyp =  new ETermintypen();
                RegisterSubRecord( "TERMINTYP", stermintyp);
                return stermintyp;
            }
            // Because the setter is private, a type record can be supplied from outside only
            // through registration.
            private set => stermintyp = value;
        }

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            // Base registration always runs. A record is cached only when both its type and its
            // exact name match.
            base.RegisterSubRecord( name, subRec);
            if (subRec is ETermintypen && name.Equals( "TERMINTYP" ))
                stermintyp = ( ETermintypen ) subRec;
        }
    }
}
