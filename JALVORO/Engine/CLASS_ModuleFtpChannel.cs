/*
 * Moves log and database files between the local data folder and an FTP or SFTP server for one
 * device, acting as the FTP transfer channel. NewInstance builds the channel and then creates the
 * JalvoroFtpService that every later call goes through. A caller usually runs PrepareConnection,
 * then SendFiles and ReceiveFiles, then CloseConnection. Files whose names start with "0_" go from
 * the server to clients, and files starting with "1_" go from clients to the server. Progress,
 * errors and database-transfer notices are reported through Sh and Ctrl, and failures are logged
 * to the shared ErrorCollector instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.FtpService;
using MeldaVex.GZip;


namespace JALVORO.Engine
{
    public class ModuleFtpChannel : ModulTransferChannel, ITransferChannel, IPublisher
    {
        /// <summary>
        /// Upload size limits chosen by GetFileSizeLimit: the large one when IsFastWifi is true,
        /// the small one otherwise.
        /// </summary>
        private const int KO_FILESIZELIMIT_LARGE = 500000000;
        private const int KO_FILESIZELIMIT_SMALL = 50000000;
        /// <summary>
        /// If more LOG files than this are waiting, SendLogFiles uploads none of them and moves
        /// them all to BAK instead.
        /// </summary>
        private const int KO_MAXFILESTOSEND = 500;
        /// <summary>
        /// Minutes IsReady waits after the last upload before a transfer mode other than Timer or
        /// RealTime is ready again.
        /// </summary>
        private const int WAIT_MINUTES_ON_EMPTY = 5;
        /// <summary>
        /// Result of the last connect attempt in PrepareConnection.
        /// </summary>
        private bool ftpConnectionAvailable;
        private JalvoroFtpService ftpService;
        /// <summary>
        /// Reported by IsActive; set to the connect result in PrepareConnection and cleared in
        /// CloseConnection.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Starts at midnight today, so IsReady's waiting check passes from 00:05 on until the
        /// first upload.
        /// </summary>
        private DateTime lastSendTime;
        /// <summary>
        /// Starts at yesterday, so the first PrepareConnection always tries to connect without
        /// waiting out the 15-minute pause.
        /// </summary>
        private DateTime lastUnsuccessfulConnection;

        private IDevInfo devInfo;
        private bool isSftp;

        /// <summary>
        /// Protected, so outside code builds the channel through NewInstance, which also runs
        /// Initialize.
        /// </summary>
        protected ModuleFtpChannel(DbController cont)

            : base(cont, cont.DevInfo.Config.ApplicationName, cont.DevInfo.Config.DeviceName)
        {
            lastSendTime = DateTime.Today;
            lastUnsuccessfulConnection = DateTime.Today.AddDays(-1);
        }

        public bool AllowSendSdf { get; set; }

        protected IJalvoroFtpService FtpService => ftpService;

        protected IDevInfo DevInfo => devInfo;

        public bool IsSftp => isSftp;

        /// <summary>
        /// The FTP service is created in Initialize after construction, not in the constructor, so
        /// that a subclass override of CreateFtpService runs on a fully built object.
        /// </summary>
        public static ModuleFtpChannel NewInstance(DbController cont)
        {
            var retVal = new ModuleFtpChannel(cont);
            retVal.Initialize(cont);
            return retVal;
        }

        protected virtual void Initialize(DbController cont)
        {
            // The service is created from the parameter before devInfo is stored, so
            // CreateFtpService must not rely on the DevInfo property.
            InternalCreateFtpService(cont.DevInfo);
            devInfo = cont.DevInfo;
        }

        private void InternalCreateFtpService(IDevInfo deviceInfo)
        {
            try
            {
                // If creation or setup throws, ftpService can stay null and isSftp stays false;
                // the error is reported as status -3 and logged, and is not rethrown.
                ftpService = CreateFtpService(deviceInfo);
                ftpService.SetLocalPath(deviceInfo.Config.DataPath);
                // Forwards the service's completion events to this channel's own TransferCompleted
                // subscribers.
                ftpService.TransferCompleted += DoOnTransferCompleted;
                isSftp = ftpService.IsSftp;
            }
            catch (Exception ex)
            {
                Sh?.InvokeStatusChanged(this,
                    new StatusChangedEventArgs(-3,
                        "Interner Fehler: FTP-Service kann nicht erzeugt werden!"));
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Error, null);
            }
        }

        private void DoOnTransferCompleted(object sender, TransferCompletedEventArgs e)
        {
            InvokeTransferCompleted(e);
        }

        protected virtual JalvoroFtpService CreateFtpService(IDevInfo deviceInfo)
        {
            return new JalvoroFtpService(Path.Combine(deviceInfo.Config.IniPath, "ftp.xml"), UnitLogin.GetPw(""), deviceInfo.IsServer);
        }

        /// <summary>
        /// Always true here, so the large file size limit applies unless a subclass overrides this.
        /// </summary>
        protected virtual bool IsFastWifi()
        {
            return true;
        }

        protected override long GetFileSizeLimit()
        {
            // With the default IsFastWifi the limit is 500000000; an override returning false
            // gives 50000000.
            return IsFastWifi() ? KO_FILESIZELIMIT_LARGE : KO_FILESIZELIMIT_SMALL;
        }

        protected override string GetBlockedExtensions()
        {
            return ".cab.sdf";
        }

        public override void Cancel()
        {
            base.Cancel();
            // Null-conditional, so Cancel still works when the FTP service could not be created.
            FtpService?.Cancel();
        }

        /// <summary>
        /// Returns true only if a new connection was made in this call. ChannelStatus is cleared to
        /// not connected first, so a skipped or failed attempt leaves it false.
        /// </summary>
        public bool PrepareConnection(bool readFileList, bool retryChannels)
        {
            if (!Enabled)
            {
                return false;
            }

            try
            {
                ChannelStatus.ConnectionOk = false;
                // After a failed attempt, later calls do not reconnect for 15 minutes unless
                // retryChannels is set. For example, a failure at 10:00 blocks attempts until just
                // after 10:15.
                if (retryChannels || lastUnsuccessfulConnection < DateTime.Now.AddMinutes(-15))
                {
                    // Because of operator precedence the device name is only added for a client: a
                    // server gets "1_*.*" and a client named PDA7 gets "0_PDA7*.*".
                    string prefix = (DevInfo.IsServer ? "1_" : "0_" + DevInfo.Config.DeviceName) + "*.*";
                    // The "LOG" directory is passed only when readFileList is true, so the remote
                    // file list used later by ReceiveLogFiles is only requested then.
                    ftpConnectionAvailable = ftpService.Connect(DevInfo.Config.DataPath, readFileList ? "LOG" : null,
                        prefix);

                    Sh?.InvokeStatusChanged(this, ftpConnectionAvailable
                        ? new StatusChangedEventArgs(1040, "FTP-Verbindung hergestellt")
                        : new StatusChangedEventArgs(-3,
                            "FTP-Verbindung konnte nicht hergestellt werden"));

                    if (!ftpConnectionAvailable)
                    {
                        lastUnsuccessfulConnection = DateTime.Now;
                    }

                    isActive = ftpConnectionAvailable;
                    ChannelStatus.ConnectionOk = isActive;
                    // Upload and download counters are reset for each new connection; SendFiles
                    // and ReceiveLogFiles fill them in again.
                    ChannelStatus.FilesAvailable = ftpService.FilesAvailable();
                    ChannelStatus.CountDownloaded = 0;
                    ChannelStatus.CountUploaded = 0;
                    return ftpConnectionAvailable;
                }
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Error, null);
                return false;
            }

            return false;
        }

        public int SendFiles()
        {
            if (!Enabled)
            {
                return 0;
            }

            // Uploads happen only when the device's DbLoader reports it is paired; otherwise
            // nothing is sent and the count is 0.
            int cnt = DevInfo.DbLoader.IsPaired ? SendLogFiles() : 0;
            ChannelStatus.CountUploaded = cnt;
            return cnt;
        }

        public string GetRootDir()
        {
            return ftpService.GetRootDir();
        }

        /// <summary>
        /// Makes sure the remote root directory exists, creating it together with its LOG, TMP and
        /// ERR subfolders when it is missing. Returns false if the channel is disabled, the
        /// connection fails or the creation fails.
        /// </summary>
        public bool CheckFtpDir(string rootDir)
        {
            if (!Enabled || !ftpService.Connect())
            {
                return false;
            }

            try
            {
                if (ftpService.DirectoryExists(rootDir))
                {
                    return true;
                }

                string dir;
                // A "Demo/" root is created inside the Demo folder: "Demo/Site1" connects to
                // "Demo" and then creates "Site1".
                if (rootDir.StartsWith("Demo/"))
                {
                    ftpService.Connect("Demo");
                    dir = rootDir.Substring(5, rootDir.Length - 5);
                }
                else
                {
                    dir = rootDir;
                }

                try
                {
                    if (ftpService.MakeDir(dir))
                    {
                        // The LOG, TMP and ERR subfolders are created after changing into the new
                        // root; their own results are not checked.
                        ftpService.Connect(rootDir);
                        ftpService.MakeDir("LOG");
                        ftpService.MakeDir("TMP");
                        ftpService.MakeDir("ERR");
                        return true;
                    }

                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
            }

            return false;
        }

        private int SendLogFiles()
        {
            if (!Enabled)
            {
                return 0;
            }

            // Changes into the remote root directory before uploading; if that fails nothing is
            // sent.
            if (!ftpService.Connect(ftpService.GetRootDir()))
            {
                return 0;
            }

            try
            {
                string dataPath = Path.Combine(DevInfo.Config.DataPath, "LOG");
                var dirInfo = new DirectoryInfo(dataPath);
                // A server sends "0_" files (to clients) and a client sends "1_" files (to the
                // server), the reverse of the prefixes it downloads.
                string prefix = DevInfo.IsServer ? "0_*.*" : "1_*.*";
                var fi = dirInfo.GetFiles(prefix);
                if (fi.Length > KO_MAXFILESTOSEND)
                {
                    // In this case nothing is uploaded and the method falls through to return 0.
                    MoveFilesToStorage(fi);
                }
                else if (fi.Length > 0)
                {
                    try
                    {
                        // The Where query runs lazily inside the loop, so if one move to BAK
                        // throws, the remaining blocked files stay in place. The error is logged
                        // as a warning and sending goes on.
                        var fOversized = fi.Where(record => IsBlocked(record));
                        foreach (var info in fOversized)
                        {
                            info.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), info.Name));
                        }
                    }
                    catch (Exception ex)
                    {
                        BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                    }

                    // Filters the original listing again, so only files that IsBlocked lets
                    // through are uploaded.
                    var files = (from record in fi where !IsBlocked(record) select record).ToArray();
                    string[] names = new string[files.Count()];
                    int next = 0;
                    bool containsDb = false;
                    string pdaName = "";
                    foreach (var info in files)
                    {
                        // A ".db" or "_db.zip" file, in any letter case, marks the batch as
                        // carrying a database. The part taken by GetPart('_', 1) is used as the
                        // client name in the notices.
                        if (info.Name.EndsWith(".db", StringComparison.OrdinalIgnoreCase) ||
                            info.Name.EndsWith("_db.zip", StringComparison.OrdinalIgnoreCase))
                        {
                            containsDb = true;
                            pdaName = info.Name.GetPart('_', 1);
                        }

                        names[next++] = info.Name;
                    }

                    if (files.Any())
                    {
                        RecordAnwender anwender = null;
                        if (containsDb && DevInfo.IsServer)
                        {
                            anwender = DevInfo.DbLoader.Anwender.FirstOrDefault(p => p.Name.Equals(pdaName));
                            Sh?.SendApplicationInfoMsg(this,
                                new StatusChangedEventArgs
                                {
                                    ClientName = pdaName,
                                    MessId = 1049,
                                    Message = "Datenbank wird gesendet"
                                });
                        }

                        Sh?.SendProgressMsg(this,
                            new StatusChangedEventArgs {Message = files.Count() + " Dateien an FTP senden", MaxCnt = files.Length, CurrCnt = 1});

                        // Only bare file names are passed to Upload; the local folder comes from
                        // the path set with SetLocalPath when the service was created.
                        ftpService.Upload(names);
                        lastSendTime = DateTime.Now;
                        if (containsDb && DevInfo.IsServer)
                        {
                            Sh?.SendApplicationInfoMsg(this,
                                new StatusChangedEventArgs
                                    {MessId = 2004, Message = "Datenbank fertig übertragen", ClientName = pdaName});
                        }
                    }

                    // The count is the number of files handed to Upload and does not depend on how
                    // the upload went.
                    return files.Count();
                }

                return 0;
            }
            catch (Exception ex)
            {
                Sh?.SendErrorMsg(this, new StatusChangedEventArgs(-7, "FTP: Fehler beim Sendern der Dateien"));
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Error, null);
            }

            return 0;
        }

        /// <summary>
        /// Clears an overfull LOG folder: each file is moved to BAK, and a file that cannot be
        /// moved is deleted. If a delete throws, the exception reaches SendLogFiles' handler and
        /// the send returns 0.
        /// </summary>
        private void MoveFilesToStorage(FileInfo[] fi)
        {
            Sh?.InvokeStatusChanged(this,
                new StatusChangedEventArgs(1043,
                    "FEHLER: Zu viele LOG-Dateien / " + fi.Length + " Dateien in Ordner BAK verschieben"));
            foreach (var info in fi)
            {
                try
                {
                    info.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), info.Name));
                }
                catch
                {
                    info.Delete();
                }
            }
        }

        public List<FileInformation> ReceiveFiles()
        {
            if (!Enabled)
            {
                return null;
            }

            return ReceiveLogFiles();
        }

        /// <summary>
        /// Downloads only the files that appear both in the service's FileList and in a fresh LOG
        /// listing with the same size; a file whose size differs between the two lists is skipped
        /// this round.
        /// </summary>
        private List<FileInformation> ReceiveLogFiles()
        {
            if (!Enabled)
            {
                return null;
            }

            if (!ftpService.FilesAvailable())
            {
                return null;
            }

            try
            {
                // Unlike PrepareConnection, the client prefix here includes an underscore after
                // the device name, for example "0_PDA7_*.*".
                string prefix = (DevInfo.IsServer ? "1_" : "0_" + DevInfo.Config.DeviceName + "_") + "*.*";
                List<FileInformation> retLi = new List<FileInformation>();
                var li = ftpService.GetFileList("LOG", prefix);
                bool containsDb = false;
                if (li != null && li.Any())
                {
                    foreach (var info in ftpService.FileList)
                    {
                        // This check is case-sensitive and runs on every FileList entry, even
                        // entries that are not downloaded, so a database not in this batch can
                        // still set containsDb.
                        if (info.Filename.EndsWith(".db") || info.Filename.EndsWith(".sdf") ||
                            info.Filename.EndsWith("_DB.zip"))
                        {
                            containsDb = true;
                        }

                        var ai = info;
                        var fi = li?.FirstOrDefault(p => ai.Filename.Equals(p.Filename));
                        if (fi != null && fi.Size == ai.Size)
                        {
                            retLi.Add(fi);
                        }
                    }
                }

                if (retLi.Any())
                {
                    if (containsDb && !DevInfo.IsServer)
                    {
                        Sh?.SendApplicationInfoMsg(this,
                            new StatusChangedEventArgs
                            {
                                MessId = 1042, Message = "Aktuelle Datenbank von FTP downloaden",
                                ClientName = DevInfo.Config.DeviceName
                            });
                        // On a client, the controller is asked to prepare for a database before
                        // the download starts.
                        Ctrl.InvokeNotifyChange(JALVORO.Controller.ChangeEnum.DatabasePerformRequest);
                    }

                    Sh?.SendProgressMsg(this, new StatusChangedEventArgs(1043, retLi.Count + " Dateien von FTP downloaden"));
                    var lifiles = ftpService.Download(retLi.ToArray());
                    // The count stored is the number of files Download returned, not the number
                    // requested.
                    ChannelStatus.CountDownloaded = lifiles.Count;
                    if (containsDb)
                    {
                        Sh?.SendApplicationInfoMsg(this,
                            new StatusChangedEventArgs()
                            {
                                MessId = 2004, Message = "Datenbank fertig heruntergeladen",
                                ClientName = DevInfo.Config.DeviceName
                            });
                    }

                    return lifiles;
                }

                return null;
            }
            catch (Exception ex)
            {
                Sh?.SendErrorMsg(this, new StatusChangedEventArgs(-8, "FTP: Fehler beim Empfangen der Dateien"));
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Error, null);
            }

            return null;
        }

        /// <summary>
        /// Downloads every file matching mask in dir and returns null when nothing matches or an
        /// error occurs. The error is reported as status -8 rather than thrown.
        /// </summary>
        public List<FileInformation> DownloadFiles(string dir, string mask)
        {
            if (!Enabled)
            {
                return null;
            }

            try
            {
                var li = ftpService.GetFileList(dir, mask);

                if (li.Length != 0)
                {
                    Sh?.InvokeStatusChanged(this, new StatusChangedEventArgs(1043, li.Length + " Dateien von FTP downloaden"));
                    return ftpService.Download(li, mask);
                }

                return null;
            }
            catch (Exception ex)
            {
                Sh?.InvokeStatusChanged(this, new StatusChangedEventArgs(-8, "FTP: Fehler beim Empfangen der Dateien"));
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Error, null);
            }

            return null;
        }

        public bool DeleteFiles(string subDir, string[] filenames)
        {
            // Changes into the remote root first; subDir is resolved from there.
            return !Enabled ? false : ftpService.Connect(ftpService.GetRootDir()) && ftpService.DeleteFiles(subDir, filenames);
        }

        /// <summary>
        /// Deletes by mask: the matching remote names are listed first and then deleted. Any
        /// exception is turned into false without logging.
        /// </summary>
        public bool DeleteFiles(string subDir, string filemask)
        {
            if (!Enabled)
            {
                return false;
            }

            try
            {
                if (ftpService.Connect(ftpService.GetRootDir()))
                {
                    var li = ftpService.GetFileList(subDir, filemask);
                    string[] fnames = li.Select(fileInformation => fileInformation.Filename).ToArray();
                    return ftpService.DeleteFiles(subDir, fnames);
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool CloseConnection()
        {
            // A session that is still connected at close counts as a success, so the 15-minute
            // pause is lifted and the next PrepareConnection connects right away.
            if (ftpService.IsConnected())
            {
                lastUnsuccessfulConnection = DateTime.Today.AddDays(-1);
            }

            ftpService.CloseConnection();
            isActive = false;
            // Always reports the close with code 1048 to both the controller and the status
            // handler, and always returns true.
            Ctrl.InvokeNotifyChange(1048, this);
            Sh?.InvokeStatusChanged(this, new StatusChangedEventArgs(1048, "FTP-Übertragung beendet"));
            return true;
        }

        public bool IsActive()
        {
            return isActive;
        }

        public bool IsReady(TransferModes transferMode)
        {
            if (!Enabled)
            {
                return false;
            }

            switch (transferMode)
            {
                case TransferModes.Timer:
                    return true;
                case TransferModes.RealTime:
                    return true;
                default:
                    // For example, after an upload at 10:00 this mode becomes ready again only
                    // after 10:05.
                    if (lastSendTime.AddMinutes(WAIT_MINUTES_ON_EMPTY) < DateTime.Now)
                    {
                        return true;
                    }

                    break;
            }

            return false;
        }

        public override string Name()
        {
            return "FTP";
        }
    }
}
