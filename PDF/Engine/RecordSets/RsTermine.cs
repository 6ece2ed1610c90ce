/*
 * Loads PTermin records. LoadDbList creates a record list over the table definition matching the
 * database version, forwards its PostChanges event to DoOnPostChanges and then fills the list
 * through InternalLoadList.
 */
using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
    public class RsTermine : ParserRecordSet<PTermin>
    {
        public RsTermine(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PTermin> LoadDbList()
        {
            RecordList<PTermin> list = new RecordList<PTermin>(DbConn, TableFactoryPdf.GetTableObjTermin(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }
    }
}
