/*
 * Builds an XML export of pending database changes for one Anwender and marks each processed
 * change-log row with its outcome. WriteLogFiles opens a transaction and loads the LOGACTIVITIES
 * rows. For each activity, CreateChangeRecord merges that record's logged field values into an
 * XmlDataRecord, adds chained table data and appends a RecordChange to the shared changes list.
 * ApplySync then writes the result back to LOG_TOSYNC. The collected changes are serialized to one
 * file under the LOG folder. Off the server, blob and EPEN records referenced by the applied
 * changes are then written as separate XML files.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using MeldaVex.DBLoader;
using MeldaVex.DBConnection;
using QuaneNo.Records;
using LorleVel;
using ValreVio;
using BraneRa;
using System.Globalization;
namespace JALVORO.Engine.SyncWorker
{
    /// <summary>
    /// Holds the change list across one WriteLogFiles call, so calls on the same instance are not
    /// meant to overlap.
    /// </summary>
    public class WorkerWriteLogFilesPc : DbConnectionBase
    {
        /// <summary>
        /// Filled by CreateChangeRecord and serialized by WriteLogFiles. It is cleared at the start
        /// of every WriteLogFiles call.
        /// </summary>
        readonly RecordList<RecordChange> changes;
        readonly TableCollection tableDefinition;
        readonly DbSchema dbSchema;
        StatusEventHandler sh;
        /// <summary>
        /// Set by Stop and reset just before the activity loop, so a Stop that arrives before the
        /// loop starts is discarded.
        /// </summary>
        bool stopWork = false;

        #region constructor
        public WorkerWriteLogFilesPc(DbController cont)
            : base(cont)
        {
            this.tableDefinition = new TablesChanges(this.DevInfo.Config.IsPc);
            this.dbSchema = this.Controller.DataProvider.GetDataModul("DBSchema") as DbSchema;
            this.changes = new RecordList<RecordChange>();
        }
        #endregion

        #region properties
        /// <summary>
        /// Looks up the status handler once, on first use, and caches it in sh.
        /// </summary>
        StatusEventHandler Sh
        {
            get { return this.sh ?? (this.sh = this.Ctrl.DataProvider.GetDataModul("StatusEventHandler") as StatusEventHandler); }
        }
        #endregion

        #region interface IWorkerWriteLogFiles
        /// <summary>
        /// Only requests a stop. The loop checks the flag once per activity and then still writes
        /// whatever changes were gathered so far.
        /// </summary>
        public void Stop()
        {
            this.stopWork = true;
        }

        /// <summary>
        /// Returns true only when at least one change was collected. Returns false when the export
        /// is skipped, when there is nothing to do, or when it fails.
        /// </summary>
        public bool WriteLogFiles(RecordAnwender anwender)
        {
            // This flag is set below when the change limit is exceeded, so later calls export
            // nothing until it is cleared.
            if (anwender.NeedNewDatabase) { return false; }
            if (!this.DevInfo.Config.IsPc) return false;

            this.changes.Clear();
            var activities = new RecordList<RecordActivity>();
            activities.Clear();
			
			var p = tableDefinition.GetTableDescription("LOGACTIVITIES");
			// On the server the query is limited to the Anwender's Idrange. Elsewhere 0 is passed.
			p.GetParameterByName("@Idrange").Value = DevInfo.IsServer ? anwender.Idrange : 0;

            // These collect the ids of blob and EPEN data during the loop. They are only used
            // after the data connection is closed.
            var blobList = new List<int>();
            var epenList = new List<int>();

            using (var conn = DbConn.OpenDataConnection(anwender.Login))
            {
                // A failed connection is reported with MessId -20 and nothing is exported.
                if (conn == null)
                {
                    Sh.SendErrorMsg(this, new StatusChangedEventArgs
                    {
                        MessId = -20,
                        Message = "Datenbankverbindung nicht möglich - " + anwender.Login.Username + " Rolle: " + anwender.Login.Role,
                        WorkFlowKey = "XML0",
                        ClientName = anwender.Name
                    });

                    return false;
                }

                Sh.SendProgressMsg(this, new StatusChangedEventArgs
                {
                    Message = "XML-Änderungen laden",
                    WorkFlowKey = "XML2",
                    ClientName = anwender.Name
                });

                using (var trans = conn.GetDataTransaction(false))
                {
                    trans.Fill(p, activities);
                    if (activities.Count == 0)
                    {
                        return false;
                    }

                    Sh.SendProgressMsg(this, new StatusChangedEventArgs
                    {
                        Message = "XML-Datei erzeugen",
                        WorkFlowKey = "XML3",
                        ClientName = anwender.Name,
                        CurrCnt = 0,
                        MaxCnt = activities.Count
                    });

                    // Ids already covered by an earlier activity's merged log rows. Later
                    // activities with those ids are skipped so that no change is exported twice.
                    var idList = new HashSet<int>();
                    int cnt = 0, recordCount = 0;
                    stopWork = false;
                    try
                    {
                        foreach (var activity in activities)
                        {
                            // Sends a progress message every 100 activities, for example at cnt
                            // 100, 200 and so on.
                            if (++cnt % 100 == 0)
                            {
                                Sh.SendProgressMsg(this, new StatusChangedEventArgs
                                {
                                    Message = "XML-Datei erzeugen",
                                    WorkFlowKey = "XML3",
                                    ClientName = anwender.Name,
                                    CurrCnt = cnt,
                                    MaxCnt = activities.Count
                                });
                            }

                            if (stopWork) break;

                            // Activities without an Id cannot be marked in LOG_TOSYNC, so they are
                            // ignored.
                            if (activity.Id == null) continue;
                            if (idList.Contains(activity.Id.Value)) continue;

                            var data = new XmlDataRecord(activity.Jahr) { TableId = activity.Tabid, TableName = activity.Tabname, State = activity.State };
                            // A first check runs on the bare record, before its field values are
                            // loaded. Records that fail it are marked as not applied without
                            // reading their fields.
                            if (!this.dbSchema.CheckRecord(data, anwender))
                            {
                                this.ApplySync(anwender, trans, activity.Id.Value, activity.Id.Value, ApplyMode.Noapply);
                                continue;
                            }

                            // Starts with the activity's own id. CreateChangeRecord adds the id of
                            // each log field row it merges.
                            HashSet<int> combinedList = new HashSet<int>() { activity.Id.Value };

                            var applyMode = this.CreateChangeRecord(data, activity, anwender, combinedList, trans);
                            // Blob and EPEN ids are gathered only for applied changes. The limit
                            // counts only these changes.
                            if (applyMode != ApplyMode.Noapply)
                            {
                                this.PrepareBlobList(data.TableId, activity.Referenzid, blobList);
                                this.PrepareEpenList(data, epenList);

                                recordCount++;
                                // Typ "5" allows 30000 applied changes and every other Typ allows
                                // 60000. For example, with Typ "4" the 60001st change triggers the
                                // rollback.
                                if (recordCount > (anwender.Typ == "5" ? 30000 : 60000))
                                {
                                    Sh.SendErrorMsg(this, new StatusChangedEventArgs
                                    {
                                        MessId = -41,
                                        Message = "Maximale Anzahl Änderungen überschritten! - Datenbank muss neu übertragen werden!",
                                        WorkFlowKey = "XML3",
                                        ClientName = anwender.Name,
                                        CurrCnt = cnt,
                                        MaxCnt = activities.Count,
                                    });
                                    // Rolls back the status updates made so far and flags the
                                    // Anwender for a full database transfer. Nothing is written to
                                    // a file.
                                    trans.Rollback();
                                    anwender.NeedNewDatabase = true;

                                    // Only Typ "4" and "5" are remapped. Any other Typ stays
                                    // unchanged.
                                    if (anwender.Typ == "4")
                                    {
                                        anwender.Typ = "6";
                                    }
                                    else if (anwender.Typ == "5")
                                    {
                                        anwender.Typ = "7";
                                    }
                                    return false;
                                }
                            }

                            // Marks every merged log row with the same outcome. Rows other than
                            // the activity's own also get its id as ChainedId (see ApplySync).
                            foreach (var id in combinedList)
                            {
                                ApplySync(anwender, trans, activity.Id.Value, id, applyMode);
                            }
                            idList.UnionWith(combinedList);
                        }

                        Sh.SendProgressMsg(this, new StatusChangedEventArgs
                        {
                            Message = "XML-Datei schreiben",
                            WorkFlowKey = "XML4",
                            ClientName = anwender.Name
                        });

                        if (this.changes.Count > 0)
                        {
                            XmlSerializer xmlChangesSer = new XmlSerializer(this.changes.GetType());
                            // The file name comes from DataExchange.CreateLogfileName, and the
                            // file is written under DataPath\LOG. When no change was collected, no
                            // file is created.
                            using (StreamWriter sw = new StreamWriter(DevInfo.Config.DataPath + "LOG\\" + DataExchange.CreateLogfileName(DevInfo.IsServer, anwender.Name) + ".xml"))
                            {
                                xmlChangesSer.Serialize(sw, this.changes);
                            }
                        }

                        Sh.SendProgressMsg(this, new StatusChangedEventArgs
                        {
                            Message = "XML-Datei geschrieben",
                            WorkFlowKey = "XML5",
                            ClientName = anwender.Name
                        });
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the loop or while writing the file is recorded as
                        // fatal. The transaction is then rolled back and no blob or EPEN files are
                        // written.
                        ErrorCollector mel = SingletonProvider<ErrorCollector>.Instance;
                        mel.Add(ex, DalnoNor.MessageStatus.ERROR_FATAL);
                        trans.Rollback();
                        return false;
                    }
                }
            }

            // Runs after the data connection is disposed, because blob data is read through a
            // separate connection built from BlobParams.
            if (!this.DevInfo.IsServer)
            {
                this.CreateBlobRecords(blobList);
                this.CreateEPenRecords(epenList);
            }

            return this.changes.Count > 0;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Table 74 takes its id from PDFID and table 13 from REFERENZID. Other tables add nothing.
        /// </summary>
        void PrepareEpenList(XmlDataRecord data, List<int> epenList)
        {
            object id = null;
            if (data.TableId == 74)
            {
                id = data.GetValue("PDFID");
            }
            else if (data.TableId == 13)
            {
                id = data.GetValue("REFERENZID");
            }
            if (id == null) return;
            if (string.IsNullOrEmpty(id.ToString())) return;

            // A value that is not a valid integer is skipped silently.
            try
            {
                epenList.Add(Int32.Parse(id.ToString()));
            }
            catch { }
        }

        /// <summary>
        /// For each blob id, loads the DATEN rows and serializes each row to its own file for each
        /// recipient Anwender.
        /// </summary>
        void CreateBlobRecords(List<int> blobList)
        {
            if (!blobList.Any()) return;

            var tablesBlobdata = new TablesBlobdata();
            var p = tablesBlobdata.GetTableDescription("DATEN");
            // If the blob connection cannot be opened, the method returns quietly and nothing is
            // reported.
            using (var conn = this.DbConn.OpenDataConnection(((IBeldadexConfiguration)this.DevInfo.Config).BlobParams))
            {
                if (conn == null) return;
                using (var trans = conn.GetDataTransaction(false))
                {
                    foreach (var id in blobList)
                    {
                        p.GetParameterByName("@Id").Value = id;
                        var blobData = new RecordList<RecordBlobDaten>();
                        trans.Fill(p, blobData);
                        foreach (var blob in blobData)
                        {
                            // On the server the recipients are all Anwender of Typ "4". Otherwise
                            // the only recipient is the local Anwender, DieserAnwender.
                            IEnumerable<RecordAnwender> anwenderList = DevInfo.IsServer
                                ? this.DevInfo.DbLoader.Anwender.Where(a => a.Typ == "4")
                                : this.DevInfo.DbLoader.Anwender.Where(a => a == this.DevInfo.DbLoader.DieserAnwender);
                            foreach (var guest in anwenderList)
                            {
                                XmlSerializer xmlBlobSer = new XmlSerializer(blob.GetType());
                                // For example, on a client with Anwender "A" and blob id 7 the
                                // file is named 1_A_DAT_7.xml. A later call with the same id
                                // overwrites it.
                                string fileName = (this.DevInfo.IsServer ? "0_" : "1_") + guest.Name + "_" + "DAT" + "_" + blob.Id.ToString() + ".xml";
                                using (StreamWriter sw = new StreamWriter(Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "LOG"), fileName)))
                                {
                                    xmlBlobSer.Serialize(sw, blob);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like CreateBlobRecords, but also attaches the EPEN detail rows to each EPENPDF
        /// record before it is serialized.
        /// </summary>
        void CreateEPenRecords(List<int> epenList)
        {
            if (!epenList.Any()) return;

            using (var conn = this.DbConn.OpenDataConnection(((IBeldadexConfiguration)this.DevInfo.Config).BlobParams))
            {
                if (conn == null) return;
                using (var trans = conn.GetDataTransaction(false))
                {
                    foreach (var id in epenList)
                    {
                        var tablesBlobdata = new TablesBlobdata();
                        var p = tablesBlobdata.GetTableDescription("EPENPDF");
                        p.GetParameterByName("@Id").Value = id;
                        var epenData = new RecordList<RecordEpenPdf>();
                        trans.Fill(p, epenData);
                        foreach (var epen in epenData)
                        {
                            // Replaces any loaded Epen list with the EPEN rows for the same id.
                            // These rows are serialized together with their parent record.
                            epen.Epen = new RecordList<RecordEpenDaten>();
                            var q = tablesBlobdata.GetTableDescription("EPEN");
                            q.GetParameterByName("@Id").Value = id;
                            trans.Fill(q, epen.Epen);

                            IEnumerable<RecordAnwender> anwenderList = DevInfo.IsServer
                                ? this.DevInfo.DbLoader.Anwender.Where(a => a.Typ == "4")
                                : this.DevInfo.DbLoader.Anwender.Where(a => a == this.DevInfo.DbLoader.DieserAnwender);
                            foreach (var guest in anwenderList)
                            {
                                XmlSerializer xmlBlobSer = new XmlSerializer(epen.GetType());
                                string fileName = (this.DevInfo.IsServer ? "0_" : "1_") + guest.Name + "_" + "EPEN" + "_" + epen.Id.ToString() + ".xml";
                                using (StreamWriter sw = new StreamWriter(Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "LOG"), fileName)))
                                {
                                    xmlBlobSer.Serialize(sw, epen);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns Apply only when a RecordChange was added to changes. Returns Noapply when there
        /// are no values or the schema check fails, and Error on any exception.
        /// </summary>
        ApplyMode CreateChangeRecord(XmlDataRecord data, RecordActivity activity, RecordAnwender anwender, HashSet<int> idList, IDataTransaction trans)
        {
            try
            {
                int state = 0;

                var logFields = new RecordList<RecordLogField>();
                // State bit 4 skips reading field values. In that case the activity alone is used
                // and the state is set to 4.
                if ((activity.State & 4) != 4)
                {
                    // Runs once against LOGFIELDS. For tables that have blobs it runs a second
                    // time against LOGBLOBFIELDS.
                    for (int blobs = 0; blobs <= (DataCheckTables.HasBlobs(activity.Tabid) ? 1 : 0); blobs++)
                    {
                        logFields.Clear();
                        TableDescription p = blobs == 0 ? tableDefinition.GetTableDescription("LOGFIELDS") : tableDefinition.GetTableDescription("LOGBLOBFIELDS");
                        p.GetParameterByName("@Logid").Value = activity.Referenzid;
                        p.GetParameterByName("@Id").Value = activity.Id;
                        p.GetParameterByName("@Tabid").Value = activity.Tabid;

                        // This uses the same Idrange rule as the activity query.
                        p.GetParameterByName("@Idrange").Value = DevInfo.IsServer ? anwender.Idrange : 0;
						
                        trans.Fill(p, logFields);

                        if (logFields.Count > 0)
                        {
                            DbTableInfo tableInfo = this.dbSchema.GetCurrentTable(data.TableId);
                            foreach (var log in logFields)
                            {
                                // Stops merging at the first field row with State exactly 4. Rows
                                // after it are neither merged nor added to idList.
                                if (log.State == 4) break;
                                // Combines the state bits of the merged rows. For example, rows
                                // with states 1 and 2 give 3, which becomes State 13 on the
                                // change.
                                state |= log.State;
                                // Converts each field name and value through the current table
                                // definition before storing it in data.
                                data.SetValue(tableInfo.GetSqlField(log.Fieldname, log.Fieldvalue, true));
                                if (log.Id != null) idList.Add(log.Id.Value);
                            }
                        }
                    }
                }
                else
                {
                    state = 4;
                    if (activity.Id != null) idList.Add(activity.Id.Value);
                }

                // An activity with no merged values is still exported when its State is exactly 4.
                if (!data.Valuelist.IsEmpty() || activity.State == 4)
                {
                    // This second schema check runs on the filled record, unlike the earlier check
                    // on the empty one.
                    if (this.dbSchema.CheckRecord(data, anwender))
                    {
                        var change = new RecordChange
                        {
                            Id = activity.Id,
                            Tabid = activity.Tabid,
                            Transid = activity.Transid,
                            State = (short)(state + 10),
                            Referenzid = activity.Referenzid
                        };

                        // Chained values are added to data before it is serialized, so they become
                        // part of change.Data.
                        this.PrepareChainedData(change, data, trans);

                        data.TableName = activity.Tabname;
                        change.Data = data.ToXmlString();
                        this.changes.Add(change);
                        return ApplyMode.Apply;
                    }
                    return ApplyMode.Noapply;
                }

                return ApplyMode.Noapply;
            }
            catch (Exception ex)
            {
                ErrorCollector mel = SingletonProvider<ErrorCollector>.Instance;
                mel.Add(ex, DalnoNor.MessageStatus.ERROR);
                return ApplyMode.Error;
            }
        }

        /// <summary>
        /// Uses the record's own values as parameters to load related rows, then adds every
        /// returned field to data by name.
        /// </summary>
        void PrepareChainedData(RecordChange change, XmlDataRecord data, IDataTransaction trans)
        {
            var chainedTable = DataCheckTables.GetChainedTables(change);
            if (chainedTable == null) return; //No chained non-blob data

            foreach (TableDescription t in chainedTable)
            {
                var chainedData = new RecordList<RecordFields>();
                // Reads the parameter value from data using the parameter name without its first
                // character, in upper case. For example, "@Refid" looks up "REFID".
                t.Parameters[0].Value = data.GetValue(t.Parameters[0].Name.Remove(0, 1).ToUpper());
                trans.Fill(t, chainedData);

                foreach (var field in chainedData)
                {
                    foreach (var source in field.Fields)
                    {

                        data.SetValue(source.Name, source.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Only tables 13 and 52 carry blob references. A null referenzId adds nothing.
        /// </summary>
        void PrepareBlobList(int tableId, int? referenzId, List<int> blobList)
        {
            if (referenzId == null) return;
            if (tableId == 13 || tableId == 52)
            {
                blobList.Add(referenzId.Value);
                return;
            }
        }

        /// <summary>
        /// Maps Apply to ACCEPTED and Noapply to NOTAPPLIED. Any other mode, such as Error, maps to
        /// FATALERROR.
        /// </summary>
        void ApplySync(RecordAnwender anwender, IDataTransaction trans, int activityId, int id, ApplyMode success)
        {
            int syncstatus = (int)(success == ApplyMode.Apply ? LogSyncState.ACCEPTED :
                (success == ApplyMode.Noapply ? LogSyncState.NOTAPPLIED : LogSyncState.FATALERROR));
			
			// On the server a missing Idrange is treated as 0. Elsewhere 0 is always used.
			int idrange = (DevInfo.IsServer ? anwender.Idrange ?? 0 : 0);

			// Values are inserted as invariant-culture text in place of the placeholders. A merged
			// row, whose id differs from the activity id, also gets the activity id as ChainedId.
			SqlCommand cmd = activityId == id
				? new SqlCommand("UPDATE LOG_TOSYNC SET Status=@Status WHERE ID=@Id AND IDRANGE=@Idrange"
				.Replace("@Idrange", idrange.ToString(CultureInfo.InvariantCulture))
				.Replace("@Id", id.ToString(CultureInfo.InvariantCulture))
				.Replace("@Status", syncstatus.ToString(CultureInfo.InvariantCulture)))
				: new SqlCommand("UPDATE LOG_TOSYNC SET Status=@Status, ChainedId=@ChainedId WHERE ID=@Id AND IDRANGE=@Idrange"
				.Replace("@Idrange", idrange.ToString(CultureInfo.InvariantCulture))
				.Replace("@Id", id.ToString(CultureInfo.InvariantCulture))
				.Replace("@ChainedId", activityId.ToString(CultureInfo.InvariantCulture))
				.Replace("@Status", syncstatus.ToString(CultureInfo.InvariantCulture)));

			// Runs inside the caller's transaction, so a later Rollback also undoes this status
			// update.
			trans.ExecuteCommand(cmd, false);
        }
        #endregion
    }
}
