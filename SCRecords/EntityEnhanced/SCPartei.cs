/*
 * Extends PPartei with a read-only Titelname taken from SPerson, which is null whenever SPerson is
 * null.
 */
using ValreVio;
using LorleVel;
using PDF.Records.EntityEnhanced;
using SCRecords.EntityEnhanced;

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
