/*
 * Makes RecordMessgeraet available as an IEntityBase, without adding members.
 */
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    public class PMessgeraet : RecordMessgeraet, IEntityBase
    {
    }
}
