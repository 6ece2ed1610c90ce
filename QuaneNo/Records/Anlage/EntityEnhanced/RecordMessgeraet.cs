/*
 * Record type that inherits EMessgeraet unchanged and adds no members.
 */
namespace QuaneNo.Records.Anlage.EntityEnhanced {
    using System.Data.SqlTypes;
    using LorleVel;
    using MeldaVex.DBConnection;
    using Base;
    using ValreVio;

    public class RecordMessgeraet : EMessgeraet {

    }
}
