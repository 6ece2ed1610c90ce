/*
 * Writes the device's change entries to an XML log file, after first moving blob descriptor files
 * from the INF directory to LOG. A descriptor that refers to a found, non-image file gets the
 * file's bytes embedded before it is written under a name built from its id; any other descriptor
 * is moved as it is. The change entries are then marked by raising their State by 10 and
 * serialized as one list, in the same transaction, so a failure while writing rolls the marks
 * back.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BraneRa;
using LorleVel;
using QuaneNo.Records;
using MeldaVex;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;

namespace JALVORO.Engine.SyncWorker
{
    /// <summary>
    ///     Das Logfile für den Datenaustausch wird erstellt.
    /// </summary>
    public class WorkerWriteLogFilesMobile : DbConnectionBase
    {
        /// <summary>
        /// Static, so CreateBlobFiles runs on one thread at a time across all instances.
        /// </summary>
        private static readonly object BlobFileLock = new object();

        private StatusEventHandler sh;

        #region Properties

        /// <summary>
        /// Fetched from the data provider on first use and then cached.
        /// </summary>
        protected StatusEventHandler Sh => sh ?? (sh = Ctrl.DataProvider.GetDataModul("StatusEventHandler") as StatusEventHandler);

        #endregion

        public WorkerWriteLogFilesMobile(DbController cont) : base(cont) { }

        /// <summary>
        ///     Erstellt die BlobDatensätze im Logfile.
        /// </summary>
        /// <remarks>Die Blobdaten dürfen erst in die Datenbank geschrieben werden, wenn Die Datensätze durch DataSent in die Datenbank geschrieben worden sind.</remarks>
        private void CreateBlobFiles()
        {
            var di = new DirectoryInfo(Path.Combine(DevInfo.Config.DataPath, "INF"));
            lock (BlobFileLock)
            {
                // Picks this device's descriptor files by the name pattern
                // 1_<DeviceName>_DAT_*.xml.
                FileInfo[] files = di.GetFiles("1_" + DevInfo.Config.DeviceName + "_DAT_*.xml");
                for (var i = 0; i < files.Length; i++)
                {
                    FileInfo file = files[i];
                    // Each file is handled in its own try, so a failing file is reported and the
                    // loop continues with the next one.
                    try
                    {
                        RecordBlobDaten rec;
                        using (var fs = new StreamReader(file.FullName))
                        {
                            var xs = new XmlSerializer(typeof(RecordBlobDaten));
                            rec = (RecordBlobDaten)xs.Deserialize(fs);
                        }

                        string filename = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "DAT"), rec.Filename);
                        // The target name uses the record's Id, not the source file name.
                        string newFileFullName = $"1_{DevInfo.Config.DeviceName}_DAT_{rec.Id}.xml";
                        // Bytes are embedded only for non-image files for which GetBlobfile
                        // returns a result. Otherwise the descriptor is moved to LOG unchanged.
                        if (!MeldaVex.PlattformExtensions.BlobFileFinder.IsImagefile(filename) && MeldaVex.PlattformExtensions.BlobFileFinder.GetBlobfile(Path.Combine(DevInfo.Config.DataPath, "DAT"), rec.Id?.ToString(), filename, rec.Name) != null)
                        {
                            try
                            {
                                rec.Data = MHOsExtensions.SaveToByteArray(filename);
                                var xs = new XmlSerializer(rec.GetType());
                                using (var fs = new StreamWriter(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), newFileFullName)))
                                    xs.Serialize(fs, rec);

                                // The source descriptor is deleted only after the embedded copy
                                // has been written.
                                file.Delete();
                            }
                            catch
                            {
                                // If reading or writing fails, the plain descriptor is moved to
                                // LOG in place of the embedded version.
                                file.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), newFileFullName));
                            }
                        }
                        else
                            file.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), newFileFullName));
                    }
                    catch (Exception x)
                    {
                        Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(-20, "Fehler beim Erstellen des Blobfiles", null, x));
                        SingletonProvider<ErrorCollector>.Instance.Add(x, DalnoNor.MessageStatus.Fehler);
                    }
                }
            }
        }

        /// <summary>
        ///     Schreibt das Logfile zusammen mit den Blobfiles.
        /// </summary>
        public bool WriteMobileLogFiles(bool forNewDatabase = false)
        {
            try
            {
                // In demo mode nothing is written and the result is false.
                if (Controller.IsInDemo)
                    return false;
                // Blob files are handled before the change entries are read.
                CreateBlobFiles();
                var tc = new TablesChanges(DevInfo.Config.IsPc);
                TableDescription table = tc.GetTableDescription("CHANGES");
                var records = new RecordList<RecordChange>();

                // For a new database, only entries with State below 20 are read, which covers both
                // unmarked entries and entries already marked once.
                if (forNewDatabase)
                    table.SqlCondition = "WHERE State<20";

                using (IDataConnection con = DbConn.OpenDataConnection())
                {
                    if (con == null)
                        return false;
                    using (IDataTransaction trans = con.GetDataTransaction(false))
                    {
                        trans.Fill(table, records);
                        if (records.Count > 0)
                        {
                            try
                            {
                                // Entries below 10 are marked by adding 10, so 8 becomes 18.
                                // Entries already at 10 or above are written to the file again but
                                // are not updated.
                                foreach (RecordChange ch in records)
                                    if (ch.State < 10)
                                    {
                                        ch.State = (short)(ch.State + 10);
                                        trans.PostUpdates(table, ch);
                                    }

                                var xs = new XmlSerializer(records.GetType());
                                // The file name depends on whether the log is for a new database
                                // or the device is a server.
                                using (var fs = new StreamWriter(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), DataExchange.CreateLogfileName(forNewDatabase || DevInfo.IsServer, DevInfo.Config.DeviceName)+".xml")))
                                    xs.Serialize(fs, records);

                                Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(20, "Schreiben des Logfiles"));
                            }
                            catch (Exception x)
                            {
                                SingletonProvider<ErrorCollector>.Instance.Add(x, DalnoNor.MessageStatus.Fehler);
                                // Rollback undoes the State updates, so the entries stay below 10
                                // and are picked up by the next run.
                                trans.Rollback();
                                return false;
                            }
                        }

                        // True only when at least one change entry was found and written.
                        return records.Count > 0;
                    }
                }
            }
            catch (Exception x)
            {
                // Failures outside the inner handler, such as opening the connection or listing
                // the INF directory, are reported with status -20 and return false.
                Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(-20, "Fehler beim Schreiben des Logfiles", null, x));
                SingletonProvider<ErrorCollector>.Instance.Add(x, DalnoNor.MessageStatus.Fehler);
                return false;
            }
        }
    }
}
