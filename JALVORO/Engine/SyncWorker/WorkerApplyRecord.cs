/*
 * Applies incoming change records to the database inside a caller-supplied transaction and writes
 * the outcome back into each record. ApplyRecord builds an SQL commander per record, runs it,
 * retries certain errors on later attempts and maps failures to an apply mode. HandleApplyState
 * turns that mode into log status, state code and two-phase-commit flag, and collects notification
 * entries in ChangedSystemTables. Prepare resets that list and the primary-key flag, so both
 * describe only the records applied since the last Prepare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using LorleVel;
using ValreVio;
using MeldaVex.Enumerations;
using JALVORO.Engine.SQLCommFolder;

namespace JALVORO.Engine.SyncWorker
{
    internal class WorkerApplyRecord : CtrlBaseModul
    {
        private readonly DbSchema dbSchema;
        private bool primaryKeyViolationHappened;
        private StatusEventHandler sh;
        private short mobileoptions;

        /// <summary>
        /// Returns false only for WithError; every other mode, including ForeignKey and Licence,
        /// counts as handled for the caller.
        /// </summary>
        private bool HandleApplyState(RecordChange record, ApplyMode app, SQLCommanderBase cmdr)
        {
            switch (app)
            {
                case ApplyMode.NotNecessary:
                    record.LogStatus = RecordChange.LogStatusModes.Processed;
                    break;
                case ApplyMode.NotApplicable:
                    record.LogStatus = RecordChange.LogStatusModes.Not_Applicable;
                    break;
                // Licence leaves LogStatus unchanged and only sets the error text and raises an
                // error message.
                case ApplyMode.Licence:
                    record.ErrorMess = "Keine Lizenz für PDF-Befunde / Formulare";
                    Sh.SendErrorMsg(this, new StatusChangedEventArgs(101, "Keine Lizenz für PDF-Befunde / Formulare", "FEHLER", "Lizenz", DateTime.Now));
                    break;
                default:
                    record.LogStatus = RecordChange.LogStatusModes.Changed;
                    break;
            }

            //only ApplyMode.Successfull or ApplyMode.SuccessfullIncr set state to 3x
            record.State = (short)((record.State % 10) + 10 * (int)app);
            
            //activate 2-phase commit for sync phase 3 and 4
            if (record.State >= 30 && record.State < 40)    //phase3 + phase4 (30..39)
                record.UpdateState = RecordBase.UpdateStates.SyncInput;
            
            if (app == ApplyMode.WithError)
                return false;

            //special care for all tables in which wnid-values are handled local (Arbeitsplatz & Urlaub1..3)
            var condition = new[]
                                {
                                    TableChange.LOCATION_ID,
                                    TableChange.CONT_DAYEVENT_ID,
                                    TableChange.USER_CAPTION_ID,
                                    TableChange.ROOM_ID,
                                    TableChange.RECORD_ATTRIBUTE_ID,
                                    TableChange.RECORD_CATEGORYDATA_ID,
                                    TableChange.LIST_POSITION_ID
                                };
            // Day-event and presence records only count when the commander reports that it touches
            // the current day; with a null commander only the fixed table list applies.
            if (condition.Contains(record.Tabid) || (cmdr != null && (record.Tabid == TableChange.RECORD_DAYEVENT_ID || record.Tabid == TableChange.RECORD_PRESENCE_ID) && cmdr.ContainsCurrentDay))
            {
                // Deduplication compares Value only, so an existing entry with the same table id
                // blocks a new 3002 entry whatever its Id.
                if (!ChangedSystemTables.Exists(p => p.Value.Equals(record.Tabid)))
                    ChangedSystemTables.Add(new RefValue { Id = 3002, Value = record.Tabid });
            }

            var recordAction = cmdr as SQLCommanderObjektJahr;
            if (recordAction?.ChangedObjekt != null)
            {
                // Entry 1052 carries the four parts of the changed object joined by ';' with a
                // trailing ';'. It is not deduplicated, so each such record adds one entry.
                var value = recordAction.ChangedObjekt.Item1 + ";" + recordAction.ChangedObjekt.Item2 + ";" +
                            recordAction.ChangedObjekt.Item3 + ";" + recordAction.ChangedObjekt.Item4 + ";";
                ChangedSystemTables.Add(new RefValue { Id = 1052, Value = value });
            }
            // The tens part of State is a multiple of ten and therefore even, so this tests
            // whether the record's original ones digit is odd.
            if (record.Tabid == TableChange.RECORD_BUERO_ID && (record.State & 1) == 1)
            {   
                ChangedSystemTables.Add(new RefValue { Id = 1054, Value = record.Tabid });
            }

            return true;
        }


        public List<RefValue> ChangedSystemTables { get; }

        public bool PrimaryKeyViolationHappened
        {
            get { return primaryKeyViolationHappened; }
        }
        protected DbController Controller
        {
            get { return Ctrl as DbController; }
        }
        protected IDevInfo DevInfo
        {
            get { return Controller?.DevInfo; }
        }
        protected IDbConnectionModul DbConn
        {
            get { return Controller?.DbConnection; }
        }
        protected StatusEventHandler Sh
        {
            get { return sh ?? (sh = Ctrl.DataProvider.GetDataModul("StatusEventHandler") as StatusEventHandler); }
        }


        public WorkerApplyRecord(ControllerBase cont) : base(cont)
        {
            dbSchema = Ctrl.DataProvider.GetDataModul("DBSchema") as DbSchema;
            ChangedSystemTables = new List<RefValue>();
            LoadOptions();
        }

        private void LoadOptions()
        {
            var mobileoptionen = new RecordList<RecordKennung>();
            mobileoptionen.Clear();
            var tablesChanges = new TablesChanges(DevInfo.Config.IsPc);
            DbConn.QuickFill(tablesChanges.GetTableDescription("MOBILEOPTIONS"), mobileoptionen);
            // Default used when no MOBILE_OPTIONS row exists. If several rows match, the last one
            // wins, and a non-numeric Name makes short.Parse throw out of the constructor.
            mobileoptions = 15;
            foreach (var kennung in mobileoptionen)
            {
                if (kennung.Kennung.Equals("MOBILE_OPTIONS"))
                {
                    mobileoptions = short.Parse(kennung.Name);
                }
            }


        }


        public void Prepare()
        {
            ChangedSystemTables.Clear();
            primaryKeyViolationHappened = false;
        }

        public bool ApplyRecord(RecordChange record, IDataTransaction transaction)
        {
            try
            {
                // Cnt counts attempts on this record, starting from 1 when it was null, and
                // RetryApplyRecord uses it to decide when to retry.
                record.Cnt = (short?)((record.Cnt ?? 0) + 1);
                var cmdr = FactorySqlCommander.CreateSqlCommander(record, DevInfo, mobileoptions, dbSchema);
                // No commander for this record means it cannot be applied and is marked
                // Not_Applicable.
                if (cmdr == null)
                    return HandleApplyState(record, ApplyMode.NotApplicable, null);

                var rst = cmdr.ApplyState;
                // A commander that is not ready to run passes its own ApplyState straight to
                // HandleApplyState.
                if (rst == ApplyMode.Successfull || rst == ApplyMode.SuccessfullIncr)
                {
                    if (transaction.ExecuteCommand(cmdr))
                        return HandleApplyState(record, ApplyMode.NotNecessary, cmdr);
                    // The database message is cut to at most 254 characters before being stored
                    // and matched below.
                    record.ErrorMess = transaction.ErrorHandler.LastException.Message.Substring(0, Math.Min(transaction.ErrorHandler.LastException.Message.Length, 254));
                    
                    if (RetryApplyRecord(record, transaction, cmdr))
                        return HandleApplyState(record, ApplyMode.NotNecessary, cmdr);
                    
                    // Foreign-key errors, lock conflicts and deadlocks all map to ForeignKey,
                    // which returns true so the record can be tried again later.
                    if (record.ErrorMess.Contains("FOREIGN KEY", StringComparison.InvariantCultureIgnoreCase))
                        return HandleApplyState(record, ApplyMode.ForeignKey, null);
                    
                    if (record.ErrorMess.Contains("lock conflict", StringComparison.InvariantCultureIgnoreCase))
                        return HandleApplyState(record, ApplyMode.ForeignKey, null);        //erst beim 2. Versuch erneuern (nach merge)
                    
                    if (record.ErrorMess.Contains("deadlock", StringComparison.InvariantCultureIgnoreCase))
                        return HandleApplyState(record, ApplyMode.ForeignKey, null);

                    if (record.ErrorMess.Contains("violation of PRIMARY or UNIQUE KEY", StringComparison.InvariantCultureIgnoreCase))
                    {
                        primaryKeyViolationHappened = true;
                        return HandleApplyState(record, ApplyMode.WithError, null);         // evt.nochmal erneut prüfen
                    }
                    return HandleApplyState(record, ApplyMode.WithError, null);
                }
                return HandleApplyState(record, rst, null);
            }
            catch (System.Exception ex)
            {
                // Unexpected exceptions are reported with the current user's name and rethrown
                // wrapped, so the caller's transaction sees the failure.
                Sh.SendErrorMsg(this, new StatusChangedEventArgs(-40, ex.Message, DevInfo.DbLoader.DieserAnwender.Name, ex));
                throw new System.Exception("Fehler beim Eintragen eines Records", ex);
            }
        }

        private bool RetryApplyRecord(RecordChange record, IDataTransaction transaction, SQLCommanderBase cmdr)
        {
            // Mobile users never retry, and other users only retry once a record has reached five
            // attempts with a stored error message.
            if (DevInfo.DbLoader.DieserAnwender.IsMobile) return false;

            if (record.Cnt < 5) return false;
            if (string.IsNullOrEmpty(record.ErrorMess)) return false;

            // Foreign-key errors are executed again only if the solver reports that the key can be
            // rechecked, and primary or unique key errors only if the commander can be turned into
            // an update-or-insert.
            if (record.ErrorMess.Contains("FOREIGN KEY", StringComparison.InvariantCultureIgnoreCase) && SQLHelperFKSolver.RecheckForeignKey(cmdr, record))
                return transaction.ExecuteCommand(cmdr);

            if (record.ErrorMess.Contains("PRIMARY or UNIQUE KEY", StringComparison.InvariantCultureIgnoreCase) && SQLHelperFKSolver.ConvertToUpdateOrInsert(cmdr))
                return transaction.ExecuteCommand(cmdr);

            return false;
        }
    }
}
