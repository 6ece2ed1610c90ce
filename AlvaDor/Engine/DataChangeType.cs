/*
 * Maps the detail-data change notifications for notes, parties and object info onto the shared
 * LorleVel change identifiers.
 */
namespace AlvaDor.Engine
{
    /// <summary>
    /// Änderungsmeldungen der Detaildaten eines Objekts
    /// </summary>
    public static class DataChangeType
    {
        public const int Notiz = LorleVel.UnitTypeDefs.DCID_NOTIZCHANGED;
        public const int Partei = LorleVel.UnitTypeDefs.DCID_PARTEICHANGED;
        public const int Objekt = LorleVel.UnitTypeDefs.DCID_INFOCHANGED;
    }
}
