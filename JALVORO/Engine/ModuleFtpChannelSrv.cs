using System.IO;
using System.Linq;
using LorleVel;
using MeldaVex.DBLoader;
using MeldaVex.FtpService;
using MeldaVex.GZip;

namespace JALVORO.Engine
{
    /// <summary>
    /// Dienstkanal des FTP-Servers neben dem Datenkanal: Anmeldung neuer Geräte über .inf-Dateien
    /// (3_[Geräte-Id].inf hinauf, 0_[Geräte-Id]_*.inf mit der Gerätekonfiguration herunter),
    /// Meldung der installierten Version und die Updates der PDF-Vorlagen.
    /// </summary>
    internal class ModuleFtpChannelSrv : ModuleFtpChannel
    {
        /// <summary>
        /// In demo mode GetUpdates never contacts the server.
        /// </summary>
        private readonly bool demoModus;
        /// <summary>
        /// Set by GetUpdates and cleared by InstallUpdates, so the template change is announced
        /// once per load.
        /// </summary>
        private bool updatesLoaded;

        private ModuleFtpChannelSrv(DbController cont, bool demoModus)
            : base(cont)
        {
            this.demoModus = demoModus;
        }

        /// <summary>
        /// The constructor is private, so every instance comes from here already initialized and
        /// enabled.
        /// </summary>
        public static ModuleFtpChannelSrv NewInstance(DbController cont, bool demoModus)
        {
            var retVal = new ModuleFtpChannelSrv(cont, demoModus);
            retVal.Initialize(cont);
            retVal.Configuration(true);
            return retVal;
        }

        protected override JalvoroFtpService CreateFtpService(IDevInfo deviceInfo)
        {
            return new JalvoroFtpService(Path.Combine(deviceInfo.Config.IniPath, "ftp.xml"), UnitLogin.GetPw(""), deviceInfo.IsServer);
        }

        /// <summary>
        /// Sendet die Anmelde- und Konfigurationsdateien 3_*.inf aus dem Ordner LOG
        /// </summary>
        public void SendInfFiles()
        {
            if (!Enabled)
                return;

            // The folder is read locally and only the file names are passed to Upload.
            var files = new DirectoryInfo(Path.Combine(DevInfo.Config.DataPath, "LOG")).GetFiles("3_*.inf");
            // A connection is only attempted when there is something to send.
            if (files.Length > 0 && FtpService.Connect(GetRootDir()))
                FtpService.Upload(files.Select(p => p.Name).ToArray());
        }

        /// <summary>
        /// Holt die Antworten für dieses Gerät (0_[Geräte-Id]_*.inf) aus dem Ordner LOG unter rootDir
        /// </summary>
        public void ReceiveInfFiles(string rootDir)
        {
            // Without a device id there is no pattern for this device, so nothing is fetched.
            if (!Enabled || string.IsNullOrEmpty(DevInfo.Config.DeviceId) || !FtpService.Connect(rootDir))
                return;

            var files = FtpService.GetFileList("LOG", "0_" + DevInfo.Config.DeviceId + "_*.inf");
            // A null or empty list means no answer is waiting yet.
            if (files != null && files.Length > 0)
                FtpService.Download(files, "*.inf");
        }

        /// <summary>
        /// Liegt für die Verbindungskennung eine Antwort des Büros bereit?
        /// </summary>
        public bool DeviceKeyAvailable(string deviceKey)
        {
            if (!Enabled || !FtpService.Connect(GetRootDir()))
                return false;

            var files = FtpService.GetFileList("LOG", "0_" + deviceKey + "_*.inf");
            return files != null && files.Length > 0;
        }

        /// <summary>
        /// Meldet die installierte Version und lädt neuere PDF-Vorlagen (Liste FRM/FrmList.xml des Servers)
        /// </summary>
        public bool GetUpdates(DbController cont, string username, string version)
        {
            // Demo mode, a disabled channel or a failed connect return false without reporting the
            // version.
            if (demoModus || !Enabled || !FtpService.Connect(GetRootDir()))
                return false;

            try
            {
                // The version is reported before the template list is checked, so it is sent even
                // when no update follows.
                FtpService.UploadVersion(username, DevInfo.Config.DeviceName, version);
                var loader = new FrmVersionLoader(cont, FtpService, DevInfo.Config.PdfVorlagenPath);
                loader.LoadFrmFileList();
                if (!loader.HasFilesToUpdate)
                    return false;

                loader.UpdateFrmFiles();
                updatesLoaded = true;
                return true;
            }
            finally
            {
                // Closes the connection on every path, including the early false and exceptions.
                FtpService.CloseConnection();
            }
        }

        /// <summary>
        /// Neue Vorlagen sind geladen: die Anwendung liest sie neu ein
        /// </summary>
        public void InstallUpdates(ControllerBase cont)
        {
            if (!updatesLoaded)
                return;

            // The flag is reset before notifying, so a repeated call without a new load does
            // nothing.
            updatesLoaded = false;
            cont.InvokeNotifyChange(StdMessages.FORMTEMPLATE_CHANGED);
        }
    }
}
