/*
 * Loads PTerminErledigt records. LoadDbList builds a record list over the table definition for the
 * current database version, routes its posted changes to DoOnPostChanges and then fills the list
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
    public class RsTermineErledigt : ParserRecordSet<PTerminErledigt>
    {
        public RsTermineErledigt(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PTerminErledigt> LoadDbList()
        {
            RecordList<PTerminErledigt> list = new RecordList<PTerminErledigt>(DbConn, TableFactoryPdf.GetTableObjErledigt(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }
    }
}
