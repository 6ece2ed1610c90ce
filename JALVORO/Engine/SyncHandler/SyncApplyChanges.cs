/*
 * Applies pending rows from the CHANGES table for the sync task ST_APPLYCHANGES. On a server it
 * walks every Anwender with AnwenderTyp above 2 and limits the changes to that Anwender's ID
 * range; otherwise it handles only DieserAnwender with no ID filter. For each Anwender the changes
 * are loaded in one transaction, grouped by Transid, and each group is applied through
 * WorkerApplyRecord and posted in its own transaction. Afterwards the highest change ID is stored,
 * the processed changes are logged to an .acc file, and system-table notifications collected by
 * the worker are raised. The SQL procedure and Anwender updates run only when Config.IsPc is set.
 */
namespace JALVORO.Engine.SyncHandler
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using BraneRa;
    using LorleVel;
    using ValreVio;
    using RalbeDor;
    using MeldaVex.DBConnection;
    using MeldaVex.DBLoader;
    using QuaneNo.Records;
    using JALVORO.Engine.SyncWorker;

    public class SyncApplyChanges : SyncBase
    {
        /// <summary>
        /// Buffer for the CHANGES rows of the Anwender being processed; ApplyChanges clears and
        /// refills it on every call, so its contents belong to the current call only.
        /// </summary>
        private readonly RecordList<RecordChange> changes;
        /// <summary>
        /// Table descriptions built for the current platform; supplies the CHANGES query and the
        /// TRANSID command read by GetTransactionIds.
        /// </summary>
        private readonly TableCollection tableDefinition;
        /// <summary>
        /// Applies single change records; after the apply loop its PrimaryKeyViolationHappened flag
        /// and its ChangedSystemTables are read.
        /// </summary>
        private readonly WorkerApplyRecord wkApplyRecord;

        public SyncApplyChanges(ControllerBase cont) : base(cont)
        {
            this.tableDefinition = new TablesChanges(DevInfo.Config.IsPc);
            this.wkApplyRecord = new WorkerApplyRecord(cont);
            this.changes = new RecordList<RecordChange>();
        }

        protected IDbConnectionModul DbConn => this.Controller?.DbConnection;

        /// <summary>
        /// Returns false for any other task id. For the matching task it returns true even when an
        /// exception occurs; the failure is reported through SyncState.Error instead.
        /// </summary>
        protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
        {
            if (syncTask.TaskId != SyncTask.ST_APPLYCHANGES) return false;

            bool workDone = false;
            try
            {
                if (this.DevInfo.IsServer)
                {
                    var mobileAnwender = this.DevInfo.DbLoader.Anwender.Where(p => p.AnwenderTyp > 2);
                    foreach (RecordAnwender anwender in mobileAnwender)
                    {
                        if (this.Stopped) break;
                        // ApplyChanges is called before the OR, so it runs for every Anwender even
                        // after workDone is already true; the reverse order would short-circuit
                        // and skip the rest.
                        workDone = this.ApplyChanges(anwender) || workDone;
                    }
                    // Combines with any earlier WorkDone value instead of overwriting it.
                    this.SyncState.WorkDone = this.SyncState.WorkDone || workDone;
                }
                else
                {
                    this.SyncState.WorkDone = this.ApplyChanges(this.DevInfo.DbLoader.DieserAnwender);
                }
            }
            catch (Exception exception)
            {
                ErrorCollector.Instance.Add(exception, DalnoNor.MessageStatus.Error, null);
                this.SyncState.Error = true;
            }
            return true;
        }

        /// <summary>
        /// Loads and applies one Anwender's pending changes and returns true only when at least one
        /// record went through ApplyRecord without throwing. Errors are sent as messages and make
        /// it return false.
        /// </summary>
        private bool ApplyChanges(RecordAnwender anwender)
        {
            try
            {
                this.changes.Clear();
                TableDescription tabDesc = this.tableDefinition.GetTableDescription("CHANGES");
                // Keeps changes whose State lies in 21–29 or 51–59. On a server the ID is also
                // limited to the half-open range from RangeFrom to RangeTo for the Anwender's
                // Idrange, with a null Idrange treated as 0. The condition is reassigned on every
                // call, so the previous Anwender's range does not carry over.
                tabDesc.SqlCondition = "WHERE ((State>20 AND State<30) OR (State>50 AND State<60))" +
                    (this.DevInfo.IsServer
                         ? "AND ID>=" + EAnwender.RangeFrom(anwender.Idrange ?? 0) + " AND ID<" + EAnwender.RangeTo(anwender.Idrange ?? 0)
                         : "");
                
                bool workDone = false;

                // Uses this Anwender's own login; a null connection is reported with MessId -20
                // and counts as no work.
                using (var dataConnection = this.DbConn.OpenDataConnection(anwender.Login))
                {
                    if (dataConnection == null)
                    {
                        this.Sh.SendErrorMsg(this, new StatusChangedEventArgs { MessId = -20, Message = "Datenbankverbindung nicht möglich - " + anwender.Login.Username + " Rolle: " + anwender.Login.Role, WorkFlowKey = "APP0", ClientName = anwender.Name });
                        return false;
                    }

                    // This transaction only reads and is disposed before applying, so reading and
                    // writing use separate transactions.
                    using (var trans = dataConnection.GetDataTransaction(false))
                    {
                        if (trans == null)
                            return false;
                        trans.Fill(tabDesc, this.changes);
                    }
                    // ChangesAvailable is set on the Anwender record whether or not anything is
                    // applied afterwards.
                    anwender.ChangesAvailable = this.changes.Any();
                    if (!anwender.ChangesAvailable)
                        return false;

                    // Highest non-null change ID across all groups; it is written to Anwender by
                    // ApplyGeneratorId and stays 0 when no record has an ID.
                    int maxId = 0;
                    try
                    {
                        // Filled by GetTransactionIds only on PC; otherwise both stay 0 when
                        // passed to PostAppliedChanges.
                        int idVon = 0;
                        int idTrans = 0;
                        // anzTota counts attempted records and anzAppli those for which
                        // ApplyRecord returned true; both feed the progress message.
                        int anzTota = 0;
                        int anzAppli = 0;

                        this.Sh.SendProgressMsg(this, new StatusChangedEventArgs { Message = "Änderungen eintragen", ClientName = anwender.Name, WorkFlowKey = "APP1" });
                        // Collects every record whose ApplyRecord call did not throw. It is not
                        // cleared between groups, so PostAppliedChanges receives all records
                        // collected so far.
                        var changedList = new RecordList<RecordChange>();
                        this.wkApplyRecord.Prepare();
                        try
                        {
                            // Records sharing a Transid are applied and posted inside one
                            // transaction.
                            foreach (var transGroup in this.changes.GroupBy(p => p.Transid))
                            {
                                using (var trans = dataConnection.GetDataTransaction(false))
                                {
                                    if (DevInfo.Config.IsPc)
                                        this.GetTransactionIds(trans, anwender.Idrange ?? 0, out idVon, out idTrans);

                                    foreach (RecordChange record in transGroup)
                                    {
                                        if (record.Id.HasValue)
                                            maxId = Math.Max(maxId, record.Id.Value);
                                        try
                                        {
                                            anzTota++;
                                            if (this.wkApplyRecord.ApplyRecord(record, trans))
                                                    anzAppli++;
                                            changedList.Add(record);
                                        }
                                        catch (Exception e)
                                        {
                                            this.Sh.SendErrorMsg(this, new StatusChangedEventArgs(-40, "Änderungen konnten nicht eingetragen werden! - 1", anwender.Name, e));
                                            // A failing record keeps its last digit and moves into
                                            // the 90s, e.g. State 23 becomes 93 and State 57
                                            // becomes 97; it is not added to changedList.
                                            record.State = (short)(record.State % 10 + 90);
                                        }
                                    }
                                    this.PostAppliedChanges(anwender, trans, idVon, idTrans, changedList);
                                    
                                    // The text reads applied/attempted/total, e.g. 3/5/12 when
                                    // five of twelve changes were attempted and three applied.
                                    this.Sh.SendProgressMsg(this, new StatusChangedEventArgs
                                    {
                                           MessId = 2002,
                                           Message = anzAppli + "/" + anzTota + "/" + this.changes.Count,
                                           ClientName = anwender.Name,
                                           MaxCnt = this.changes.Count,
                                           CurrCnt = anzTota
                                       });
                                    // Stop is checked only after a whole group, so a group is
                                    // never split.
                                    if (this.Stopped)
                                        break;
                                }
                            }

                            try
                            {
                                using (var trans = dataConnection.GetDataTransaction(false))
                                {
                                    // Runs even if the loop was stopped early, using the highest
                                    // ID seen so far.
                                    this.ApplyGeneratorId(anwender, maxId, trans);
                                    if (this.wkApplyRecord.PrimaryKeyViolationHappened)
                                        maxId = GetMaxPrimaryKey(anwender.Idrange, maxId, trans);
                                }
                            }
                            catch (Exception ex)
                            {
                                this.Sh.SendErrorMsg(this, new StatusChangedEventArgs(-40, "Änderungen konnten nicht eingetragen werden! -2", anwender.Name, ex));
                                
                            }
                        }
                        finally
                        {
                            // Being in finally, the log is written even when applying threw,
                            // provided at least one change was collected.
                            if (changedList.Count > 0)
                            {
                                // Prefix 0_ on a server and 1_ otherwise, followed by the Anwender
                                // name and a timestamp to the second.
                                string filename = this.DevInfo.IsServer
                                                      ? "0_" + anwender.Name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss")
                                                      : "1_" + anwender.Name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

                                using (var sw = new StreamWriter(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), filename + ".acc"), false, Encoding.ASCII))
                                {
                                    foreach (var change in changedList)
                                        sw.WriteLine("Change:" + this.DevInfo.DbLoader.DieserAnwender.Idrange + ";" + change.Id + ";" + change.LogStatus.ToString());

                                    if (this.wkApplyRecord.PrimaryKeyViolationHappened)
                                        sw.WriteLine("ChangeMaxId:" + maxId);
                                }
                            }
                        }
                        workDone = changedList.Count > 0;
                    }
                    catch (Exception e)
                    {
                        this.Sh.SendErrorMsg(this, new StatusChangedEventArgs(-40, "Änderungen konnten nicht eingetragen werden!-3", anwender.Name, e));
                    }
                }

                // Runs after the connection is closed, even if applying failed; each entry is
                // passed to InvokeNotifyChange and also sent as a progress message with its Id and
                // Value text.
                foreach (var check in this.wkApplyRecord.ChangedSystemTables)
                {
                    this.Ctrl.InvokeNotifyChange(check.Id, check.Value);
                    this.Sh.SendProgressMsg(this, new StatusChangedEventArgs(check.Id, check.Value?.ToString()));
                }
                return workDone;
            }
            catch (Exception ex)
            {
                this.Sh.SendErrorMsg(this, new StatusChangedEventArgs(-40, "Änderungen konnten nicht eingetragen werden!-4", anwender.Name, ex));
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                return false;
            }
        }

        /// <summary>
        /// On PC runs CHECKANWENDER for the range, reads AKT_G and returns the larger of AKT_G and
        /// maxId. A null or non-int AKT_G, or a non-PC configuration, returns maxId unchanged.
        /// </summary>
        private int GetMaxPrimaryKey(short? idRange, int maxId, IDataTransaction trans)
        {
            if (this.DevInfo.Config.IsPc)
            {
                var command = new SqlCommand("EXECUTE PROCEDURE CHECKANWENDER (@Idrange)".Replace("@Idrange", idRange.ToString()));
                trans.ExecuteCommand(command, false);

                int? akt_g = trans.ExecuteScalar("SELECT AKT_G FROM Anwender where IDRange = @Idrange".Replace("@Idrange", idRange.ToString())) as int?;
                if (akt_g > maxId)
                    return akt_g.Value;
            }
            return maxId;
        }

        /// <summary>
        /// With a null transaction it does nothing. On PC it first runs APPLY_NEWSYNC with the
        /// Anwender's Idrange on a server and 0 otherwise, then posts each collected record with a
        /// non-zero UpdateState to its own table.
        /// </summary>
        private void PostAppliedChanges(RecordAnwender anwender, IDataTransaction transaction, int idVon, int idTrans, IEnumerable<RecordChange> changedList)
        {
            if (transaction == null) return;

            if (this.DevInfo.Config.IsPc)
                this.ApplyNewSync(this.DevInfo.IsServer ? (anwender.Idrange ?? 0) : 0, idVon, idTrans, transaction);
                
            var recordUpdates = changedList.Where(record => record.UpdateState != 0);
            foreach (var recordUpdate in recordUpdates)
                transaction.PostUpdates(recordUpdate.Table, recordUpdate);
        }

        /// <summary>
        /// Reads the first row of the TRANSID query: field 0 becomes idVon and field 1 idTrans.
        /// Each is parsed separately, so an empty result, a null field or non-numeric text gives 0
        /// for that value only.
        /// </summary>
        private void GetTransactionIds(IDataTransaction transaction, int idRange, out int idVon, out int idTrans)
        {
            var transId = new RecordList<RecordFields>();
            var cmdTransId = this.tableDefinition.GetTableDescription("TRANSID");
            cmdTransId.GetParameterByName("@Idrange").Value = idRange;
            transaction.Fill(cmdTransId, transId);
            try
            {
                idVon = int.Parse(transId[0].Fields[0].Value.ToString());
            }
            catch (Exception)
            {
                idVon = 0;
            }
            try
            {
                idTrans = int.Parse(transId[0].Fields[1].Value.ToString());
            }
            catch (Exception)
            {
                idTrans = 0;
            }
        }

        private void ApplyNewSync(int idRange, int idVon, int idTrans, IDataTransaction transaction)
        {
            // Repeats the caller's IsPc check, so a direct call on a non-PC configuration does
            // nothing; the numbers are formatted with the invariant culture.
            if (this.DevInfo.Config.IsPc)
            {
                var command = new SqlCommand("EXECUTE PROCEDURE APPLY_NEWSYNC (@Idrange, @Vonid, @Transid)".
                                                        Replace("@Idrange", idRange.ToString(CultureInfo.InvariantCulture)).
                                                        Replace("@Vonid", idVon.ToString(CultureInfo.InvariantCulture)).
                                                        Replace("@Transid", idTrans.ToString(CultureInfo.InvariantCulture)));
                transaction.ExecuteCommand(command, false);
            }
        }

        /// <summary>
        /// On PC stamps LastSync and stores maxId as AKT_CHANGE, and for a mobile Anwender as AKT_G
        /// too. The WHERE clause only lets the value grow: with AKT_G 500, maxId 480 changes
        /// nothing while 520 updates the row.
        /// </summary>
        private void ApplyGeneratorId(RecordAnwender anwender, int maxId, IDataTransaction transaction)
        {
            if (this.DevInfo.Config.IsPc)
            {
                string script = anwender.IsMobile
                                    ? "UPDATE Anwender SET LastSync='now', AKT_CHANGE=@Changeid, AKT_G=@Changeid WHERE IDRANGE=@Idrange AND AKT_G<@Changeid"
                                    : "UPDATE Anwender SET LastSync='now', AKT_CHANGE=@Changeid WHERE IDRANGE=@Idrange AND AKT_CHANGE<@Changeid";
                var command = new SqlCommand(script.
                                                    Replace("@Idrange", anwender.Idrange.ToString()).
                                                    Replace("@Changeid", maxId.ToString(CultureInfo.InvariantCulture)));
                transaction.ExecuteCommand(command, false);
            }
        }
    }
}
