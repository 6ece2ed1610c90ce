/*
 * Loads PRauchfang records into a record list over the table definition for the database version,
 * with PostChanges forwarded to DoOnPostChanges.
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
    public class RsRauchfang : ParserRecordSet<PRauchfang>
    {
        protected override bool IsDeleted(PRauchfang parsedRec)
        {
            // A parsed record with SCID -1 counts as deleted.
            return parsedRec.GetSCID() == -1;
        }

        public RsRauchfang(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PRauchfang> LoadDbList()
        {
            RecordList<PRauchfang> list = new RecordList<PRauchfang>(DbConn, TableFactoryPdf.GetTableObjFang(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }
    }
}
