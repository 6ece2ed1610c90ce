/*
 * Loads PStockwerk records into a record list built for the current database version, with
 * PostChanges forwarded to DoOnPostChanges. Records whose SCID is -1 count as deleted. An optional
 * GetObjectEventHandler from the longer constructor is hooked to the list's GetExternalObject
 * event before loading.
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
    public class RSStockwerk : ParserRecordSet<PStockwerk>
    {
        /// <summary>
        /// Stays null when the shorter constructor is used, and no external object handler is
        /// attached then.
        /// </summary>
        private readonly GetObjectEventHandler DoOnExternalObject;

        protected override bool IsDeleted(PStockwerk parsedRec)
        {
            return parsedRec.GetSCID() == -1;
        }

        public RSStockwerk(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, GetObjectEventHandler DoOnExternalObject, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
            this.DoOnExternalObject = DoOnExternalObject;
        }

        public RSStockwerk(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PStockwerk> LoadDbList()
        {
            RecordList<PStockwerk> list = new RecordList<PStockwerk>(DbConn, TableFactoryPdf.GetTableObjStockwerk(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            // The handler is attached before InternalLoadList runs, so it is in place during
            // loading.
            if (DoOnExternalObject != null)
            {
                list.GetExternalObject += DoOnExternalObject;
            }
            InternalLoadList(list);
            return list;

        }
    }
}
