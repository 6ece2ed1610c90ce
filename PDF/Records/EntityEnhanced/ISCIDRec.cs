/*
 * Lets records expose a settable SCID and report through IsInserted whether they are newly
 * inserted.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
  public interface ISCIDRec {    
    int? SCID { get; }
    void SetSCID(int? scid);
    int? GetSCID();
    bool IsInserted();
  }
}
