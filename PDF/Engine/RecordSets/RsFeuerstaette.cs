/*
 * Loads PFeuerstaette records into a version-specific record list whose posted changes go to
 * DoOnPostChanges. The record set treats records with SCID -1 as deleted. An optional external
 * object handler can be supplied through the longer constructor and is wired to the list before
 * loading.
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
    public class RsFeuerstaette : ParserRecordSet<PFeuerstaette>
    {
        /// <summary>
        /// Stays null when the four-argument constructor is used, in which case no handler is
        /// attached.
        /// </summary>
        private readonly GetObjectEventHandler DoOnExternalObject;
        protected override bool IsDeleted(PFeuerstaette parsedRec)
        {
            // SCID -1 is the marker that counts a parsed record as deleted.
            return parsedRec.GetSCID() == -1;
        }

        public RsFeuerstaette(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, GetObjectEventHandler DoOnExternalObject,string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
            this.DoOnExternalObject = DoOnExternalObject;
        }

        public RsFeuerstaette(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad,string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PFeuerstaette> LoadDbList()
        {
            RecordList<PFeuerstaette> list = new RecordList<PFeuerstaette>(DbConn, TableFactoryPdf.GetTableObjFeuer(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            // The handler is subscribed before InternalLoadList, so it is in place while the list
            // loads.
            if (DoOnExternalObject != null)
            { 
                list.GetExternalObject += DoOnExternalObject;
            }
            InternalLoadList(list);
            return list;

        }
    }
}
