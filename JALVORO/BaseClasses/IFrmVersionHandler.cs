/*
 * Declares two members: one that takes no arguments and one that takes a list of FileInfo entries.
 */
using System.Collections.Generic;
using System.IO;
using MeldaVex.DBLoader;

namespace JALVORO.BaseClasses
{
    public interface IFrmVersionHandler
    {
        void RefreshLocalFiles();
        void AddDirFtpFileNames(List<FileInfo> fList);
    }
}
