/*
 * Compares an update-list catalogue of forms with the catalogue of forms installed in the PDF
 * template folder, and installs or deletes form files there. FillFtpList, and FillDirList or
 * RefreshLocalFiles, have to run first. GetNewFtpFiles and GetNewVersionFiles select new and newer
 * forms. PrepareForInstall maps a selection onto update-list entries, and FilesToInstall and
 * DeleteFormerFrms then work from that prepared set. Renamed forms are matched through FormerName
 * as well as FileName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraneRa;
using PDF.Parser;
using PDF.Parser.Configs;
using LorleVel;
using MeldaVex.DBLoader;

namespace JALVORO.Engine
{
    public class FrmVersionHandler : IDataModul, JALVORO.BaseClasses.IFrmVersionHandler
    {
        readonly ControllerBase ctrl;

        readonly string frmPath;
        FrmList ftpList;
        FrmList dirList;

        public FrmVersionHandler(DbController ctrl)
        {
            this.ctrl = ctrl;
            IPdfConfiguration pCon = (IPdfConfiguration)ctrl.DevInfo.Config;
            // The cast requires the device configuration to implement IPdfConfiguration, otherwise
            // the constructor throws. RefreshLocalFiles, DeleteFromDevice and DeleteFormerFrms
            // combine their paths with this folder.
            frmPath = pCon.PdfVorlagenPath;
        }

        public List<FrmInfo> FrmToInstall { get; } = new List<FrmInfo>();

        public FrmList FtpList
        {
            get { return ftpList; }
        }

        public FrmList DirList
        {
            get { return dirList; }
        }

        /// <summary>
        /// Builds a new list on each read, keeping the first occurrence of every name. The
        /// duplicate check is case-sensitive, so names that differ only in case both appear.
        /// </summary>
        public List<string> FilesToInstall
        {
            get
            {
                List<string> files = new List<string>();
                foreach (FrmInfo frm in FrmToInstall)
                {
                    foreach (var name in frm.FileNames)
                    {
                        if (!files.Contains(name))
                        {
                            files.Add(name);
                        }
                    }
                }

                return files;
            }
        }

        public void FillFtpList(FileInfo updInfo)
        {
            ftpList = FrmListMaker.LoadFrmList(updInfo.FullName);
        }

        public void FillDirList(FileInfo updInfo)
        {
            dirList = FrmListMaker.LoadFrmList(updInfo.FullName);
        }

        public void RefreshLocalFiles()
        {
            FrmListMaker flm = new FrmListMaker(ctrl.DataProvider);
            dirList = flm.StoreFrmList(Path.Combine(frmPath, "FrmInstalled.xml"), false);
        }

        public void AddDirFtpFileNames(List<FileInfo> fList)
        {
            foreach (var item in DirList.Formulars)
            {
                fList.Add(new FileInfo(item.FileName));
            }
        }

        public FrmList GetNewFtpFiles()
        {
            // Without an installed list, every update-list form counts as new and the FtpList
            // instance itself is returned, which can be null. Without an update list, an empty
            // list is returned.
            if (DirList == null)
                return FtpList;

            FrmList newFormulare = new FrmList();
            if (FtpList == null)
                return newFormulare;

            foreach (FrmInfo ftpFile in FtpList.Formulars)
            {
                if (!DirList.Formulars.Any(p => p.FileName.Equals(ftpFile.FileName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    newFormulare.Formulars.Add(ftpFile);
                }
            }

            return newFormulare;
        }

        public FrmList GetNewVersionFiles()
        {
            FrmList frmsUpd = new FrmList();
            if (DirList == null)
                return frmsUpd;

            if (FtpList == null)
                return frmsUpd;

            foreach (FrmInfo dirFile in DirList.Formulars)
            {
                // An installed form qualifies when an update entry matches its name or former
                // name, has a higher Version, and requires an app version not above 3.5.10.
                // Example: installed version 2 against entry version 3 requiring app 3.5.10 is
                // included. The installed entry is added, not the update entry.
                if (!String.IsNullOrEmpty(dirFile.FileName) &&
                    FtpList.Formulars.Any(p =>
                    {
                        if (dirFile.FileName.Equals(p.FileName, StringComparison.CurrentCultureIgnoreCase) ||
                             dirFile.FileName.Equals(p.FormerName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (p.Version > dirFile.Version)
                            {
                                return MhFunctions.GetVersionNumber("3.5.10") >= MhFunctions.GetVersionNumber(p.AppVersion);
                            }
                        }

                        return false;
                    }))
                {
                    frmsUpd.Formulars.Add(dirFile);
                }
            }

            return frmsUpd;
        }

        public void DeleteFromDevice(List<FrmInfo> selected)
        {
            foreach (FrmInfo sel in selected)
            {
                FileInfo fInfo = new FileInfo(Path.Combine(frmPath, sel.FileName));
                if (fInfo.Exists)
                {
                    fInfo.Delete();
                }
            }
        }

        public void PrepareForInstall(List<FrmInfo> selected)
        {
            // Clearing first means each call replaces the previous preparation.
            FrmToInstall.Clear();

            if (selected != null && selected.Any())
            {
                foreach (var frmInfo in selected)
                {
                    if (!String.IsNullOrEmpty(frmInfo.FileName))
                    {
                        // A FileName match takes precedence over a FormerName match, and
                        // selections with no match are dropped. FtpList must be loaded whenever
                        // the selection is not empty.
                        FrmInfo frmFtp = FtpList.Formulars.FirstOrDefault(p => frmInfo.FileName.Equals(p.FileName, StringComparison.InvariantCultureIgnoreCase)) ??
                                         FtpList.Formulars.FirstOrDefault(p => frmInfo.FileName.Equals(p.FormerName, StringComparison.InvariantCultureIgnoreCase));

                        if (frmFtp != null)
                        {
                            FrmToInstall.Add(frmFtp);
                        }
                    }
                }
            }
        }

        public void DeleteFormerFrms()
        {
            if (DirList == null)
                return;

            // A single failed delete ends the loop, so later former files stay on disk, and the
            // exception is only logged as information.
            try
            {
                foreach (var newFile in FrmToInstall)
                {
                    if (!String.IsNullOrEmpty(newFile.FormerName))
                    {
                        var elements = DirList.Formulars.Where(p => p.FileName.Equals(newFile.FormerName, StringComparison.InvariantCultureIgnoreCase));
                        foreach (var element in elements)
                        {
                            string fName = Path.Combine(frmPath, element.FileName);
                            File.Delete(fName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCollector errLog = SingletonProvider<ErrorCollector>.Instance;
                errLog.Add(e, DalnoNor.MessageStatus.Information);
            }
        }
    }
}
