/*
 * Loads PSketch records into a version-specific record list whose PostChanges event goes to
 * DoOnPostChanges. Records with SCID -1 count as deleted. An external object handler passed to the
 * longer constructor is attached to the list before it is filled.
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
    public class RsSketch : ParserRecordSet<PSketch>
    {
        /// <summary>
        /// Stays null when the shorter constructor is used, and no handler is attached then.
        /// </summary>
        private readonly GetObjectEventHandler DoOnExternalObject;

        protected override bool IsDeleted(PSketch parsedRec)
        {
            return parsedRec.GetSCID() == -1;
        }

        public RsSketch(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, GetObjectEventHandler DoOnExternalObject, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
            this.DoOnExternalObject = DoOnExternalObject;
        }

        public RsSketch(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PSketch> LoadDbList()
        {
            RecordList<PSketch> list = new RecordList<PSketch>(DbConn, TableFactoryPdf.GetTableObjSketch(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            // The handler is attached before InternalLoadList, so it is active while the list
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
