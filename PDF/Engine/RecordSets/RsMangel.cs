/*
 * Loads PMangel records into a version-specific record list whose posted changes go to
 * DoOnPostChanges, and decides deletion from the record status.
 */
using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using PDF.Parser;

namespace PDF.Engine.RecordSets
{
    public class RsMangel : ParserRecordSet<PMangel>
    {
        public RsMangel(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PMangel> LoadDbList()
        {
            RecordList<PMangel> list = new RecordList<PMangel>(DbConn, TableFactoryPdf.GetTableObjMangel(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }

        protected override bool IsDeleted(PMangel parsedRec)
        {
            // A record counts as deleted only when its Status is 10 and it has an Id; a status-10
            // record without an Id is not.
            return parsedRec.Status == 10 && parsedRec.Id != null;
        }
    }
}
