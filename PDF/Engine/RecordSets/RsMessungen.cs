using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using QuaneNo.Records.Anlage;
using QuaneNo.Records.Anlage.EntityEnhanced;
using QuaneNo.Base;

namespace PDF.Engine.RecordSets
{
    /// <summary>
    /// Exposes the Messungen list of the first record in the FEUERSTAETTE table instead of loading
    /// its own table. It remembers that record so new measurements are attached to it.
    /// </summary>
    public class RsMessungen : ParserRecordSet<RecordMessung>
    {
        /// <summary>
        /// Set only by LoadDbList; until that runs, new records get a null OwnerRecord.
        /// </summary>
        private PFeuerstaette owner;

        public RsMessungen(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<RecordMessung> LoadDbList()
        {
            var table = ScriptData.GetTable("FEUERSTAETTE");
            // When the FEUERSTAETTE table is missing, both owner and the returned list are null.
            owner = table?[0] as PFeuerstaette;
            return owner?.Messungen;
        }

        public override IRecBase GetNewRecord(int recNr, string parameter)
        {
            var rec = base.GetNewRecord(recNr, parameter);
            rec.OwnerRecord = owner;
            return rec;
        }
    }
}
