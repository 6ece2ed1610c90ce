/*
 * Loads PMessgeraet records. LoadDbList creates a record list over the table definition matching
 * the database version, sends its posted changes to DoOnPostChanges and then fills the list via
 * InternalLoadList.
 */
using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using MeldaVex;
using PDF.Records.TableEnhanced;


namespace PDF.Engine.RecordSets
{
    public class RsMessgeraete : ParserRecordSet<PMessgeraet>
    {
        public RsMessgeraete(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PMessgeraet> LoadDbList()
        {
            RecordList<PMessgeraet> list = new RecordList<PMessgeraet> (DbConn, TableFactoryPdf.GetTableObjMessgeraet(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }
    }
}
