using MDClassLibrary;
using ZenveDex.DBConnection;
using ValreVio;
using LorleVel;
using PDF.Records.EntityEnhanced;
using SCRecords.EntityEnhanced;
using WNEntityScanChim;
using WNEntityScanChim.DtComSc;
using WNEntityScanChiminfo;
using WNEntityScanChiminfo.RecordsSc;

namespace SCRecords.EntityEnhanced
{
    public class SCPartei : PPartei
    {

        public SCPartei()
        {
            
        }

        public string Titelname
            {
                get
                {
                    return SPerson?.Titelname;
                }
            }
    }

}
