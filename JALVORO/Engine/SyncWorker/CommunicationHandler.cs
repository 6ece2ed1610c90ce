/*
 * Moves files between this device and remote transfer channels, reports each transfer as a status
 * message and keeps the controller's demo flag in step with the remote root directory. The
 * constructor builds the channel list, a separate service channel and the event hookups, so every
 * public method expects them in place. SyncTransferFiles, DeleteNotUsedClientFiles and Cancel walk
 * the channel list, while TransferServiceFiles and CheckUpdates use the service channel behind a
 * shared lock and a busy flag. A changed FTP account, whether from PrepareNewDevice or controller
 * notification 1046, replaces the FTP channel and refreshes rootDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraneRa;
using LorleVel;
using ValreVio;
using MeldaVex.DBLoader;
using MeldaVex.Enumerations;
using MeldaVex.FtpService;
using System.Xml.Serialization;

namespace JALVORO.Engine.SyncWorker
{
    public class CommunicationHandler : CtrlBaseModul
    {
        /// <summary>
        /// Static, so TransferServiceFiles and CheckUpdates are serialized across every instance,
        /// while the busy flag below belongs to each instance.
        /// </summary>
        private static object _srvChannelLock = new object();

        private readonly ModuleFtpChannelSrv serviceChannel;
        /// <summary>
        /// Remote root directory of the current FTP channel; it is reset by channel setup, reload,
        /// sync and demo-directory checks, and is the target passed to ReceiveInfFiles.
        /// </summary>
        private string rootDir;
        private StatusEventHandler sh;
        /// <summary>
        /// Set while a service-channel operation runs so that a second caller returns at once
        /// instead of waiting on the lock.
        /// </summary>
        private bool channeldLocked;

        public CommunicationHandler(DbController cont) : base(cont)
        {
            Channels = new List<ITransferChannel>();
            Ctrl.OnNotifyChange += CtrlDoOnNotifyChange;
            // The flag handed to the service channel is the new FTP channel's IsSftp value, or
            // true if building the channel failed.
            var demomodus = InternalFillCommunicationChannels();
            serviceChannel = ModuleFtpChannelSrv.NewInstance(cont, demomodus);
            serviceChannel.FileTransferCompleted += ChannelFileTransferCompleted;
        }


        protected DbController Controller
        {
            get { return Ctrl as DbController; }
        }
        protected IDevInfo DevInfo
        {
            get { return Controller?.DevInfo; }
        }
        protected StatusEventHandler Sh
        {
            // Looked up once by name and cached; it stays null if the provider has no such module,
            // which is why callers use Sh?.
            get { return sh ?? (sh = Ctrl.DataProvider.GetDataModul("StatusEventHandler") as StatusEventHandler); }
        }
        protected List<ITransferChannel> Channels { get; }

        public void TransferServiceFiles()
        {
            // A call made while another service transfer is running is dropped, not queued.
            if (channeldLocked) return;

            lock (_srvChannelLock)
            {
                channeldLocked = true;
                try
                {
                    // Outgoing service files go before incoming ones are received into rootDir.
                    serviceChannel.SendInfFiles();
                    serviceChannel.ReceiveInfFiles(rootDir);
                }
                finally
                {
                    // Runs even when sending or receiving throws: the connection is closed,
                    // updates are installed and the busy flag is cleared before the exception
                    // propagates.
                    serviceChannel.CloseConnection();
                    serviceChannel.InstallUpdates(Ctrl);
                    channeldLocked = false;
                }
            }
        }

        public bool CheckUpdates()
        {
            // Returns false both when busy and when no update was found, so callers cannot tell
            // these cases apart.
            if (channeldLocked) return false;

            lock (_srvChannelLock)
            {
                try
                {
                    channeldLocked = true;
                    if (serviceChannel != null)
                    {
                        var dataService = new DataModulHandleUpdates(Controller);
                        var currentversion = dataService.GetCurrentVersion();
                        return serviceChannel.GetUpdates(Controller, dataService.GetUsername(), currentversion);
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are logged with Error status and the method falls through to return
                    // false.
                    ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                }
                finally
                {
                    channeldLocked = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when a new device can be set up, otherwise a German message meant for
        /// display to the user.
        /// </summary>
        public string ReadyForNewDevice(string deviceKey)
        {
            Sh?.SendServiceMsg(this, new StatusChangedEventArgs { MessId = 1047, Message = "Überprüfung der Verbindungskennung " + deviceKey });

            if (!serviceChannel.IsReady(TransferModes.ReceiveOnly))
                return "Es findet gerade eine Datenübertragung statt. \nBitte warten Sie diese ab und drücken dann nochmals auf OK";

            // An empty or null key skips the lookup, so only the busy check applies.
            if (!string.IsNullOrEmpty(deviceKey) && !serviceChannel.DeviceKeyAvailable(deviceKey))
                return "Das Gerät mit der Verbindungskennung " + deviceKey + " wurde nicht gefunden!";

            return null;
        }

        public string PrepareNewDevice(FtpParams account)
        {
            // Only a root beginning with "Demo/Neu" can come back different; any other value
            // leaves the account untouched and no file is written.
            var correctDir = CheckFtpDirectorys(account.FtpRootDir);
            if (!correctDir.Equals(account.FtpRootDir))
            {
                account.FtpRootDir = correctDir;
                var serializer = new XmlSerializer(typeof(FtpParams));
                var ftpPath = Path.Combine(DevInfo.Config.IniPath, "ftp.xml");
                // The StreamWriter overwrites any existing ftp.xml in the ini folder with the
                // corrected account.
                using (var writer = new StreamWriter(ftpPath))
                {
                    serializer.Serialize(writer, account);
                }
                return ReloadFtpChannel(account);
            }

            return account.FtpRootDir;
        }

        /// <summary>
        /// Returns true only if at least one ReceiveFiles call on any enabled channel returned
        /// files; exceptions are logged, not thrown.
        /// </summary>
        public bool SyncTransferFiles(bool sendImidiatly)
        {
            var gotNewData = false;
            try
            {
                var readyForTRansfer = Channels.Where(@record => @record.IsEnabled()).ToArray();
                if (readyForTRansfer.Any())
                {
                    foreach (var srv in readyForTRansfer)
                    {
                        try
                        {
                            // If PrepareConnection throws, the finally below still closes the
                            // channel, but the exception reaches the outer catch and the remaining
                            // channels are skipped.
                            if (srv.PrepareConnection(true, true))
                            {
                                try
                                {
                                    var ftpchannel = srv as ModuleFtpChannel;
                                    // Demo mode is derived from the root directory only for FTP
                                    // channels when a current user exists and is not named
                                    // ANDROIDDEMO.
                                    if (ftpchannel != null && DevInfo.DbLoader.DieserAnwender != null &&
                                        !DevInfo.DbLoader.DieserAnwender.Name.Equals("ANDROIDDEMO"))
                                    {
                                        rootDir = ftpchannel.GetRootDir();
                                        SetToDemoModus(rootDir.StartsWith("Demo"));
                                    }
                                    
                                    var hasnewFiles = true;
                                    // sendImidiatly bypasses the channel's own readiness check for
                                    // both directions.
                                    if (sendImidiatly || srv.IsReady(TransferModes.SendOnly))
                                        srv.SendFiles();

                                    if (sendImidiatly || srv.IsReady(TransferModes.ReceiveOnly))
                                    {
                                        // hasnewFiles starts true so ReceiveFiles is called at
                                        // least once; the loop repeats until a call returns null
                                        // or an empty result.
                                        while (hasnewFiles)
                                        {
                                            var filess = srv.ReceiveFiles();
                                            hasnewFiles = filess != null && filess.Any();
                                            if (hasnewFiles)
                                                gotNewData = true;
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // An error in one channel is logged with Middle status, and
                                    // the loop goes on with the next channel.
                                    ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Middle, null);
                                }
                            }
                        }
                        finally
                        {
                            srv.CloseConnection();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Middle, null);
            }

            return gotNewData;
        }

        public void DeleteNotUsedClientFiles(string[] clientNames)
        {
            foreach (var srv in Channels)
            {
                // Channels that fail to prepare or are not ready for deletion are skipped without
                // a message.
                if (srv.PrepareConnection(false, true) && srv.IsReady(TransferModes.Delete))
                {
                    foreach (var currentClient in clientNames)
                    {
                        if (!string.IsNullOrEmpty(currentClient))
                        {
                            Sh?.SendServiceMsg(this, new StatusChangedEventArgs
                            {
                                MessId = 1105,
                                ClientName = currentClient,
                                Message = "Gerät nicht aktiv! --> LOG-Files von Server löschen"
                            });
                            // For a client named "A1" the eight calls delete "0_A1_*.xml", ".db",
                            // ".sdf" and ".zip" in both the LOG and TMP folders.
                            srv.DeleteFiles("LOG", "0_" + currentClient + "_*.xml");
                            srv.DeleteFiles("LOG", "0_" + currentClient + "_*.db");
                            srv.DeleteFiles("LOG", "0_" + currentClient + "_*.sdf");
                            srv.DeleteFiles("LOG", "0_" + currentClient + "_*.zip");
                            srv.DeleteFiles("TMP", "0_" + currentClient + "_*.xml");
                            srv.DeleteFiles("TMP", "0_" + currentClient + "_*.db");
                            srv.DeleteFiles("TMP", "0_" + currentClient + "_*.sdf");
                            srv.DeleteFiles("TMP", "0_" + currentClient + "_*.zip");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards cancellation to every channel; the service channel is not in this list and is
        /// not cancelled.
        /// </summary>
        public void Cancel()
        {
            foreach (var srv in Channels)
            {
                srv.Cancel();
            }
        }

        #region privat
        /// <summary>
        /// Only roots starting with "Demo/Neu" are rewritten; any other ftpDir comes back
        /// unchanged.
        /// </summary>
        private string CheckFtpDirectorys(string ftpDir)
        {
            if (ftpDir.StartsWith("Demo/Neu"))
            {
                var dataService = new DataModulHandleUpdates(Controller);
                // The user name loses its spaces and has umlauts and ß transliterated, so "Grün
                // Weiß" becomes "Demo/GruenWeiss" with EnsureDelimiter applied for "/". rootDir is
                // overwritten here even if no FTP channel is found below.
                rootDir = MhFunctions.EnsureDelimiter("Demo/" + dataService.GetUsername().Replace(" ", "").Replace("ü", "ue").Replace("ä", "ae").Replace("ö", "oe").Replace("ß", "ss"), "/");
                var ftp = Channels.FirstOrDefault(p => p is ModuleFtpChannel) as ModuleFtpChannel;
                if (ftp != null)
                {
                    // If the per-user directory is not confirmed, the FTP channel's current root
                    // is returned instead.
                    if (ftp.CheckFtpDir(rootDir))
                        return rootDir;
                    else
                        return ftp.GetRootDir();
                }

            }

            return ftpDir;
        }

        private string ReloadFtpChannel(FtpParams account)
        {
            // On a server, every user with Idrange > 0 gets a "0_<name>_.acc" file in the LOG data
            // folder. Each file holds "DirChange:" followed by user name, password, server and
            // root directory, each ending in ';'.
            if (DevInfo.IsServer)
            {
                var changeIndex = "DirChange:" + account.Username + ";" + account.Password + ";" +
                                  account.FtpServer + ";" + account.FtpRootDir + ";";
                foreach (var anwender in DevInfo.DbLoader.Anwender.Where(anwender =>
                                                                         anwender.Idrange > 0))
                {
                    var path = Path.Combine(DevInfo.Config.DataPath, Folder.LOG.ToString());
                    MhFunctions.SaveToFile(changeIndex, Path.Combine(path, "0_" + anwender.Name + "_.acc"));
                }
            }

            // The old FTP channel is matched by its Name(). Pending files are sent first, and the
            // finally closes and removes it even if sending throws.
            var ftpchanel = Channels.FirstOrDefault(p => p.Name().Equals(Channel.FTP.ToString()));
            if (ftpchanel != null)
            {
                try
                {
                    ftpchanel.SendFiles();
                }
                finally
                {
                    ftpchanel.CloseConnection();
                    Channels.Remove(ftpchanel);
                }
            }

            // Unlike the channels set up at construction, the channel added here gets no
            // TransferCompleted or FileTransferCompleted handlers.
            var newchannel = ModuleFtpChannelMh.NewInstance(Controller);
            newchannel.Configuration(true);
            rootDir = newchannel.GetRootDir();
            SetToDemoModus(rootDir.StartsWith("Demo"));
            Channels.Add(newchannel);
            return rootDir;
        }

        /// <summary>
        /// Attaches both completion handlers to every channel the fill step added; on an exception
        /// it logs and returns true, the same value FillCommunicationChannels returns on failure.
        /// </summary>
        private bool InternalFillCommunicationChannels()
        {
            try
            {
                var Demomodus = FillCommunicationChannels(Channels);
                foreach (var @event in Channels)
                {
                    @event.TransferCompleted += ChannelTransferCompleted;
                    @event.FileTransferCompleted += ChannelFileTransferCompleted;
                }

                return Demomodus;
            }
            catch (System.Exception ex)
            {
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Middle, null);
                return true;
            }
        }

        private void ChannelFileTransferCompleted(object sender, FileTransferCompletedEventArgs e)
        {
            var dir = "";
            // Modes other than these four leave the prefix empty.
            if (e.TransferMode == TransferModes.ReceiveOnly) dir = "Download ";
            else if (e.TransferMode == TransferModes.SendOnly) dir = "Upload ";
            else if (e.TransferMode == TransferModes.Move) dir = "Move ";
            else if (e.TransferMode == TransferModes.Delete) dir = "Delete ";

            // A successful transfer is reported as service message 1000 and any other outcome as
            // error -1000. The sender must be an ITransferChannel because its Name() ends the
            // message.
            if (e.Sucess == SucessModes.Okay)
                Sh?.SendServiceMsg(this, new StatusChangedEventArgs(1000, dir + e.MessageString + " " + e.Filename, null, ((ITransferChannel)sender).Name()));
            else
                Sh?.SendErrorMsg(this, new StatusChangedEventArgs(-1000, dir + e.MessageString + " " + e.Filename, null, ((ITransferChannel)sender).Name()));
        }

        private void ChannelTransferCompleted(object sender, TransferCompletedEventArgs e)
        {
            var comm = sender as ITransferChannel;
            // Transfers with no files, and modes other than send or receive, produce no message.
            if (comm != null && e.Files.Any())
            {
                if (e.TransferMode == TransferModes.SendOnly)
                    Sh?.SendServiceMsg(this, new StatusChangedEventArgs(7, e.Files.Count + " Dateien an " + comm.Name() + " gesendet", DevInfo.Config.DeviceName));
                else if (e.TransferMode == TransferModes.ReceiveOnly)
                    Sh?.SendServiceMsg(this, new StatusChangedEventArgs(7, e.Files.Count + " Dateien von " + comm.Name() + " empfangen", DevInfo.Config.DeviceName));
            }
        }

        private void CtrlDoOnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            // Notification 1046 reloads the account from ftp.xml in the ini folder and replaces
            // the FTP channel. The returned root directory is not used.
            if (e.ChangeId == 1046)
            {
                var xmlpath = Path.Combine(DevInfo.Config.IniPath, "ftp.xml");
                var account = new FtpParams(xmlpath);
                ReloadFtpChannel(account);
            }
        }

        private bool FillCommunicationChannels(List<ITransferChannel> commchannels)
        {
            try
            {
                var newchannel = ModuleFtpChannelMh.NewInstance(Controller);
                newchannel.Configuration(true);
                rootDir = newchannel.GetRootDir();
                SetToDemoModus(rootDir.StartsWith("Demo"));
                commchannels.Add(newchannel);
                // Returns the channel's IsSftp flag, which the constructor passes on to the
                // service channel; if creation or configuration throws, nothing is added and the
                // result is true.
                return newchannel.IsSftp;
            }
            catch (System.Exception ex)
            {
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Middle, null);
            }

            return true;
        }

        #endregion


        private void SetToDemoModus(bool isDemo)
        {
            // A root directory starting with "Demo" puts the whole controller into demo mode.
            Controller.IsInDemo = isDemo;
        }
    }
}
