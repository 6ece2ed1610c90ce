/*
 * Loads address book records on top of the person record set base. LoadDbList builds a record list
 * over the table definition chosen for the database version, sends its posted changes to
 * DoOnPostChanges and fills it through InternalLoadList.
 */
using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
    public class RsAdressbuch : ParserPersonRecordSet<PAdressbuch>
    {
        public RsAdressbuch(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PAdressbuch> LoadDbList()
        {
            // The table layout comes from DbVersion, so the same class serves each schema version
            // the factory knows.
            RecordList<PAdressbuch> list = new RecordList<PAdressbuch>(DbConn, TableFactoryPdf.GetTableAdressbuch(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }
    }
}
