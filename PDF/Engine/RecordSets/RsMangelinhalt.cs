/*
 * Loads PMangelinhalt records. LoadDbList builds a record list over the table definition for the
 * database version, hooks PostChanges to DoOnPostChanges and then fills the list through
 * InternalLoadList.
 */
using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
    public class RsMangelinhalt : ParserRecordSet<PMangelinhalt>
    {
        public RsMangelinhalt(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PMangelinhalt> LoadDbList()
        {
            RecordList<PMangelinhalt> list = new RecordList<PMangelinhalt>(DbConn, TableFactoryPdf.GetTableObjMangelinhalt(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList( list);
            return list;

        }
    }
}
