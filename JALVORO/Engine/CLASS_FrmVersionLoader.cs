/*
 * Compares the form files listed on an FTP server with the ones installed locally and downloads
 * the newer versions. LoadFrmFileList downloads FrmList.xml into the data path and writes
 * FrmInstalled.xml for the local files. It reads both into the shared version handler, then has
 * the handler pick new versions, queue them and delete former ones. UpdateFrmFiles relies on that
 * queue: it downloads the queued files and, on success, clears the queue, rebuilds the installed
 * list and removes FrmList.xml.
 */
using System.IO;
using System.Linq;
using LorleVel;
using MeldaVex.FtpService;

namespace JALVORO.Engine
{
    public class FrmVersionLoader
    {
        private readonly string frmPath;

        private readonly IJalvoroFtpService jalvoroFtpService;

        private readonly ControllerBase ctrl;

        private readonly FrmVersionHandler frmVersionHandler;

        public FrmVersionLoader(ControllerBase controller, IJalvoroFtpService jalvoroFtpService, string dataPath)
        {
            ctrl = controller;
            this.jalvoroFtpService = jalvoroFtpService;
            frmPath = dataPath;
            // The handler is looked up by name and cast with as; every member below dereferences
            // it, so a missing module shows up later as a null reference.
            frmVersionHandler = controller.DataProvider.GetDataModul("FrmVersionHandler") as FrmVersionHandler;
        }

        public bool HasFilesToUpdate => frmVersionHandler.FrmToInstall.Any();

        public void LoadFrmFileList()
        {
            LoadFtpList();
            // The installed list must be written to disk before LoadLocalList reads it back.
            PrepareLocalList();
            LoadLocalList();

            var frmList = frmVersionHandler.GetNewVersionFiles();
            // When no new-version list comes back, null is passed on rather than an empty
            // collection.
            frmVersionHandler.PrepareForInstall(frmList?.Formulars);
            frmVersionHandler.DeleteFormerFrms();
        }

        public void UpdateFrmFiles()
        {
            // Only a null queue returns early; an empty queue still reaches DownloadUpdates.
            if(frmVersionHandler.FrmToInstall == null)
                return;

            // Any positive count from DownloadFiles counts as success.
            if (DownloadUpdates())
            {
                frmVersionHandler.FrmToInstall.Clear();
                PrepareLocalList();
                var fi = new FileInfo(Path.Combine(frmPath, "FrmList.xml"));
                if (fi.Exists)
                    fi.Delete();
            }
        }

        private void PrepareLocalList()
        {
            try
            {
                PDF.Parser.FrmListMaker fl = new PDF.Parser.FrmListMaker(ctrl.DataProvider);
                fl.StoreFrmList(Path.Combine(frmPath, "FrmInstalled.xml"), false);
            }
            catch (System.Exception ex)
            {
                // Failures are only recorded as warnings, so loading continues with whatever list
                // is already on disk.
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
            }
        }

        private void LoadLocalList()
        {
            try
            {
                var fiInst = new FileInfo(Path.Combine(frmPath, "FrmInstalled.xml"));
                frmVersionHandler.FillDirList(fiInst);
            }
            catch (System.Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning, null);
            }
        }

        private void LoadFtpList()
        {
            if (LoadUpdateInfo())
            {
                var fi = new FileInfo(Path.Combine(frmPath, "FrmList.xml"));
                frmVersionHandler.FillFtpList(fi);
            }
        }

        private bool LoadUpdateInfo()
        {
            if (jalvoroFtpService == null)
                return false;

            var fileInfos = jalvoroFtpService.GetFileList("FRM", "FrmList.xml");
            // Only the first matching entry is downloaded; a null or empty file list yields false.
            return fileInfos != null && fileInfos.Length !=0 && jalvoroFtpService.DownloadFile(fileInfos[0].Filename, "FRM", frmPath);
        }

        private bool DownloadUpdates()
        {
            return jalvoroFtpService.DownloadFiles(frmVersionHandler.FilesToInstall.ToArray(), "FRM", frmPath) >0;
        }
    }
}
