/*
 * Loads PGebaeude records into a record list built for the current database version, with
 * PostChanges forwarded to DoOnPostChanges. Records whose SCID is -1 count as deleted. A
 * GetObjectEventHandler passed to the longer constructor is attached to the list's
 * GetExternalObject event before loading.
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
    public class RSGebaeude : ParserRecordSet<PGebaeude>
    {
        /// <summary>
        /// Stays null when the shorter constructor is used, and no external object handler is
        /// attached then.
        /// </summary>
        private readonly GetObjectEventHandler DoOnExternalObject;

        protected override bool IsDeleted(PGebaeude parsedRec)
        {
            return parsedRec.GetSCID() == -1;
        }

        public RSGebaeude(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, GetObjectEventHandler DoOnExternalObject, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
            this.DoOnExternalObject = DoOnExternalObject;
        }

        public RSGebaeude(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad,string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PGebaeude> LoadDbList()
        {
            RecordList<PGebaeude> list = new RecordList<PGebaeude>(DbConn, TableFactoryPdf.GetTableObjGebaeude(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            // The handler is attached before InternalLoadList runs, so it is already in place
            // during loading.
            if (DoOnExternalObject != null)
            {
                list.GetExternalObject += DoOnExternalObject;
            }
            InternalLoadList(list);
            return list;

        }
    }
}
