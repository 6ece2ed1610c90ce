/*
 * Loads PLeistung records. LoadDbList creates a record list over the table definition for the
 * current database version, forwards the list's PostChanges event to DoOnPostChanges and fills it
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
    public class RsLeistungen : ParserRecordSet<PLeistung>
    {
        public RsLeistungen(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PLeistung> LoadDbList()
        {
            RecordList<PLeistung> list = new RecordList<PLeistung>(DbConn, TableFactoryPdf.GetTableObjLeistung(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }
    }
}
