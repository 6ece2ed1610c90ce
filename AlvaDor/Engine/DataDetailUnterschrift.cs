/*
 * Loads the selection list for signature info from INFO_UNTERSCHRIFT when the object is
 * constructed.
 */
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
    public class DataDetailUnterschrift :DataModulBase
    {
        public DataDetailUnterschrift(DbController cont)
            : base(cont)
        {
            var unterschriftTableDefinition = new TablesObjekt(DevInfo.DbLoader.DbVersion);
            // The list is seeded with a blank entry of Id 0 before QuickFill runs.
            AuswahlUnterschriftInfo = new RecordList<RecordKennung> { new RecordKennung { Id = 0, Name = ""} };
            DbConn.QuickFill(unterschriftTableDefinition.GetTableDescription("INFO_UNTERSCHRIFT"), AuswahlUnterschriftInfo);
        }

        public RecordList<RecordKennung> AuswahlUnterschriftInfo { get; private set; }
    }
}
