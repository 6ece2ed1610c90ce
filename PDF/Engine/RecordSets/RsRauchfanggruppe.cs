/*
 * Loads PRauchfanggruppe records into a record list built for the current database version, with
 * posted changes forwarded to DoOnPostChanges. Records with SCID -1 count as deleted. A handler
 * given to the longer constructor is wired to the list's GetExternalObject event before loading
 * starts.
 */
using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using LorleVel;

namespace PDF.Engine.RecordSets
{
    public class RSRauchfanggruppe : ParserRecordSet<PRauchfanggruppe>
    {
        /// <summary>
        /// Stays null when the shorter constructor is used, in which case the list gets no external
        /// object handler.
        /// </summary>
        private readonly GetObjectEventHandler DoOnExternalObject;

        protected override bool IsDeleted(PRauchfanggruppe parsedRec)
        {
            return parsedRec.GetSCID() == -1;
        }

        public RSRauchfanggruppe(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, GetObjectEventHandler DoOnExternalObject, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
            this.DoOnExternalObject = DoOnExternalObject;
        }

        public RSRauchfanggruppe(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PRauchfanggruppe> LoadDbList()
        {
            RecordList<PRauchfanggruppe> list = new RecordList<PRauchfanggruppe>(DbConn, TableFactoryPdf.GetTableObjRauchfanggruppe(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            // The handler is subscribed before InternalLoadList, so it is already attached while
            // records load.
            if (DoOnExternalObject != null)
            {
                list.GetExternalObject += DoOnExternalObject;
            }
            InternalLoadList(list);
            return list;

        }
    }
}
