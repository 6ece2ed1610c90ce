/*
 * Wraps a FluentFTP client for the transfer channel. Every remote path is built beneath rootDir by
 * RemotePath, and every local path beneath localPath. The Connect overloads set the root folder,
 * the local path, the remote folder and the mask, and fill FileList. GetFileList sets remoteDir,
 * which Download then uses as both the source folder and the name of the local target folder.
 * Upload moves sent files from LOG to BAK, and Download deletes fetched files on the server.
 * Cancel stops either one between files, and each raises TransferCompleted with the files done.
 * Most errors are passed to the error collector and returned as false or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Enumeration;
using System.Linq;
using System.Text;
using FluentFTP;
using LorleVel;
using MeldaVex.GZip;

namespace MeldaVex.FtpService
{
    /// <summary>
    /// FTP-Zugang des Übertragungskanals: Server, Port, Benutzer, Passwort (verschlüsselt) und Stammordner aus ftp.xml.
    /// Pfade der Aufrufer sind Unterordner des Stammordners (LOG, TMP, ERR, FRM), lokal Unterordner des lokalen Pfads.
    /// </summary>
    public class JalvoroFtpService : AccountBase, IJalvoroFtpService
    {
        /// <summary>
        /// Used only for the prefix of the version file name in UploadVersion.
        /// </summary>
        private readonly bool isServer;
        private FtpClient client;
        private string rootDir;
        private string localPath;
        private string remoteDir;
        private string transferMask;
        /// <summary>
        /// Volatile, so a Cancel called on another thread is seen by the transfer loop before its
        /// next file.
        /// </summary>
        private volatile bool cancelled;

        public JalvoroFtpService(string xmlFile, string password, bool isServer)
            : base(xmlFile, password)
        {
            this.isServer = isServer;
            // Starts with the root folder from ftp.xml; Connect(rootDir) replaces it.
            rootDir = Params.FtpRootDir;
            FileList = new List<FileInformation>();
        }

        public event TransferCompletedEventHandler TransferCompleted;

        /// <summary>
        /// Dateien, die beim Verbinden im entfernten Ordner zur Übertragung bereitlagen.
        /// </summary>
        public List<FileInformation> FileList { get; }

        public bool IsSftp => Params.Ssh;

        private FtpParams Params => (FtpParams)Account;

        /// <summary>
        /// Created on first access with the stored server, user, password and port, using 21 when
        /// no port is set.
        /// </summary>
        private FtpClient Client => client ??= new FtpClient(Params.FtpServer, Params.Username, Params.Password, Params.Port ?? 21);

        protected override AccountParams CreateGetAccount()
        {
            return new FtpParams();
        }

        #region Verbindung

        public void SetLocalPath(string path)
        {
            localPath = path;
        }

        public bool Connect()
        {
            try
            {
                // Connects only when not already connected; an existing connection is reused.
                if (!Client.IsConnected)
                {
                    Client.Connect();
                }

                return Client.IsConnected;
            }
            catch (Exception ex)
            {
                // eine abgewiesene Anmeldung lässt die Steuerverbindung offen: beim nächsten Mal neu anmelden
                client?.Dispose();
                // With the field null, the next use of Client creates a fresh client.
                client = null;
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                return false;
            }
        }

        public bool Connect(string rootDir)
        {
            this.rootDir = rootDir;
            return Connect();
        }

        public bool Connect(string localPath, string remotePath, string transferMask)
        {
            this.localPath = localPath;
            remoteDir = remotePath;
            this.transferMask = transferMask;
            // FileList is emptied before connecting, so a failed connection leaves it empty.
            FileList.Clear();
            if (!Connect())
            {
                return false;
            }

            if (remotePath != null)
            {
                // A failed listing gives null, which is treated as no files.
                FileList.AddRange(GetFileList(remotePath, transferMask) ?? new FileInformation[0]);
            }

            return true;
        }

        public bool IsConnected()
        {
            // Checks the field directly, so unlike Client it never creates a client.
            return client != null && client.IsConnected;
        }

        public void CloseConnection()
        {
            // Does nothing when no client has ever connected; the client object is kept for the
            // next Connect.
            if (IsConnected())
            {
                client.Disconnect();
            }
        }

        public void Cancel()
        {
            cancelled = true;
        }

        public string GetRootDir()
        {
            return rootDir;
        }

        #endregion

        #region Dateilisten

        public bool FilesAvailable()
        {
            return FileList.Count > 0;
        }

        /// <summary>
        /// Dateien des Unterordners, die der Maske entsprechen; der Ordner gilt danach für Download.
        /// </summary>
        public FileInformation[] GetFileList(string directory, string filemask)
        {
            try
            {
                // remoteDir is set before listing, so even a failed listing changes the folder
                // that Download uses.
                remoteDir = directory;
                // Only files are listed, not folders; the mask uses Windows wildcards ignoring
                // case, and an empty mask matches everything.
                return Client.GetListing(RemotePath(directory))
                    .Where(p => p.Type == FtpObjectType.File && Matches(p.Name, filemask))
                    .Select(p => new FileInformation { Filename = p.Name, Size = p.Size, Modified = p.Modified })
                    .ToArray();
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                return null;
            }
        }

        public long GetFileSize(string ftpDir, string fileName)
        {
            // A negative size from the client is reported as 0.
            return Math.Max(0, Client.GetFileSize(RemotePath(ftpDir, fileName)));
        }

        public long GetDirFileSize(string filename)
        {
            // Searches the whole root folder recursively for an exact, case-sensitive name and
            // returns the size of the first hit, or 0. Errors are not caught here.
            var item = Client.GetListing(RemotePath(null), FtpListOption.Recursive)
                .FirstOrDefault(p => p.Type == FtpObjectType.File && p.Name.Equals(filename));
            return item?.Size ?? 0;
        }

        /// <summary>
        /// Prüft einen Ordner, vom Anmeldeordner aus gesehen (CheckFtpDir fragt so nach dem ganzen Stammordner).
        /// </summary>
        public bool DirectoryExists(string dir)
        {
            // The path is passed unchanged and is not placed beneath the root folder.
            return Client.DirectoryExists(dir);
        }

        #endregion

        #region Übertragung

        /// <summary>
        /// Sendet die Dateien aus dem lokalen Ordner LOG in den Ordner LOG des Servers; gesendete Dateien kommen nach BAK.
        /// </summary>
        public bool Upload(string[] fileNames)
        {
            cancelled = false;
            var logPath = Path.Combine(localPath, "LOG");
            // The BAK folder is created if it does not exist.
            var bakPath = Directory.CreateDirectory(Path.Combine(localPath, "BAK")).FullName;
            var sent = new List<FileInformation>();
            foreach (var name in fileNames)
            {
                if (cancelled)
                {
                    break;
                }

                var fi = new FileInfo(Path.Combine(logPath, name));
                try
                {
                    // A file that was not sent stays in LOG and is not counted.
                    if (Client.UploadFile(fi.FullName, RemotePath("LOG", name)) != FtpStatus.Success)
                    {
                        continue;
                    }

                    sent.Add(new FileInformation { Filename = name, Size = fi.Length, Modified = fi.LastWriteTime });
                    // The move overwrites a file of the same name already in BAK.
                    fi.MoveTo(Path.Combine(bakPath, name), true);
                }
                catch (Exception ex)
                {
                    BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                }
            }

            TransferCompleted?.Invoke(this, new TransferCompletedEventArgs(TransferModes.Upload, sent));
            // True only when every requested file was sent, so a cancel or any failure gives
            // false; an empty array gives true.
            return sent.Count == fileNames.Length;
        }

        public List<FileInformation> Download(FileInformation[] fileNames)
        {
            return Download(fileNames, transferMask);
        }

        /// <summary>
        /// Holt die Dateien aus dem zuletzt gelisteten Ordner in den gleichnamigen lokalen Ordner und entfernt sie am Server.
        /// </summary>
        public List<FileInformation> Download(FileInformation[] fileNames, string mask)
        {
            cancelled = false;
            // The local target is a folder named after the last listed remote folder, so remoteDir
            // "TMP" downloads into localPath/TMP, which is created if missing.
            var destDir = Directory.CreateDirectory(Path.Combine(localPath, remoteDir)).FullName;
            var received = new List<FileInformation>();
            // Files that do not match the mask are skipped without being counted.
            foreach (var info in fileNames.Where(p => Matches(p.Filename, mask)))
            {
                if (cancelled)
                {
                    break;
                }

                try
                {
                    var remoteFile = RemotePath(remoteDir, info.Filename);
                    if (Client.DownloadFile(Path.Combine(destDir, info.Filename), remoteFile) == FtpStatus.Success)
                    {
                        // The server copy is deleted only after a successful download; if the
                        // delete throws, the local file exists but is not reported as received.
                        Client.DeleteFile(remoteFile);
                        // FileList entries are removed by exact, case-sensitive name.
                        FileList.RemoveAll(p => p.Filename.Equals(info.Filename));
                        received.Add(info);
                    }
                }
                catch (Exception ex)
                {
                    BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                }
            }

            TransferCompleted?.Invoke(this, new TransferCompletedEventArgs(TransferModes.Download, received));
            return received;
        }

        /// <summary>
        /// Kopiert eine Datei aus dem Unterordner des Servers in den lokalen Ordner; sie bleibt am Server.
        /// </summary>
        public bool DownloadFile(string fileName, string remoteDir, string destDir)
        {
            try
            {
                return Client.DownloadFile(Path.Combine(destDir, fileName), RemotePath(remoteDir, fileName)) == FtpStatus.Success;
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                return false;
            }
        }

        public int DownloadFiles(string[] fileNames, string remoteDir, string destDir)
        {
            cancelled = false;
            // Because the LINQ query is lazy, the cancel flag is checked before each download; the
            // result counts only successful downloads.
            return fileNames.TakeWhile(p => !cancelled).Count(p => DownloadFile(p, remoteDir, destDir));
        }

        /// <summary>
        /// Holt die Dateien des Ordners UPDATE/version in den Zielordner.
        /// </summary>
        public bool DownloadUpdate(string destPath, string version)
        {
            // Version "3.2" reads the server folder "UPDATE/3.2". As with any GetFileList call,
            // this also changes remoteDir.
            var dir = "UPDATE/" + version;
            var files = GetFileList(dir, null);
            // Fails for an empty or unreadable folder; succeeds only when every listed file was
            // downloaded.
            return files != null && files.Length > 0 &&
                   DownloadFiles(files.Select(p => p.Filename).ToArray(), dir, destPath) == files.Length;
        }

        /// <summary>
        /// Legt die installierte Version des Geräts im Ordner UPDATE des Servers ab.
        /// </summary>
        public void UploadVersion(string username, string deviceName, string version)
        {
            try
            {
                // The line contains user, device, version and a local timestamp in the form
                // yyyyMMddHHmmss, separated by semicolons.
                var line = username + ";" + deviceName + ";" + version + ";" + DateTime.Now.ToString("yyyyMMddHHmmss");
                // The file is named "0_" or "1_" plus the device name, depending on isServer. It
                // is overwritten on each call, and the UPDATE folder is created if needed.
                Client.UploadBytes(Encoding.UTF8.GetBytes(line), RemotePath("UPDATE", (isServer ? "0_" : "1_") + deviceName + ".ver"),
                    FtpRemoteExists.Overwrite, true);
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
            }
        }

        #endregion

        #region Dateien und Ordner am Server

        public bool DeleteFiles(string ftpDir, string[] fileNames)
        {
            // Continues after a failed delete; the result is false if any delete threw.
            var ok = true;
            foreach (var name in fileNames)
            {
                try
                {
                    Client.DeleteFile(RemotePath(ftpDir, name));
                }
                catch (Exception ex)
                {
                    BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                    ok = false;
                }
            }

            return ok;
        }

        public bool RenameFile(string oldFilename, string newFilename)
        {
            try
            {
                // Both names are taken beneath the root folder, so they may include a subfolder.
                Client.Rename(RemotePath(null, oldFilename), RemotePath(null, newFilename));
                return true;
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
                return false;
            }
        }

        /// <summary>
        /// Legt einen Ordner im Stammordner an; false, wenn er schon bestand.
        /// </summary>
        public bool MakeDir(string dir)
        {
            // Errors from the client are not caught here.
            return Client.CreateDirectory(RemotePath(dir));
        }

        #endregion

        #region privat

        private string RemotePath(string dir, string fileName = null)
        {
            // Empty or null parts are skipped and slashes at their ends are trimmed: rootDir
            // "/data/", dir "LOG" and file "a.zip" give "/data/LOG/a.zip", while rootDir "data"
            // gives "data/LOG/a.zip".
            var parts = new[] { rootDir, dir, fileName }.Select(p => (p ?? "").Trim('/')).Where(p => p.Length > 0);
            return ((rootDir ?? "").StartsWith("/") ? "/" : "") + string.Join("/", parts);
        }

        private static bool Matches(string name, string mask)
        {
            // A null or empty mask matches every name; otherwise Windows wildcards are matched
            // ignoring case, so "*.zip" matches "A.ZIP".
            return string.IsNullOrEmpty(mask) || FileSystemName.MatchesWin32Expression(mask, name, true);
        }

        #endregion
    }
}
