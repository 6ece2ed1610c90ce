/*
 * Wraps DotNetZip archives for extraction and for packing files into a zip on disk or in a stream,
 * optionally with WinZip AES-256 and a password. Each method catches any exception, adds it to the
 * ErrorCollector singleton as an error, and reports failure through its return value (false, or
 * null for the memory stream) instead of throwing. The two CheckedFileInfo methods share one loop
 * that picks encryption per file and keeps each entry's folder relative to a base folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using BraneRa;
using LorleVel;

namespace MeldaVex.GZip
{
    public static class ZipService
    {
        /// <summary>
        /// Returns false before opening anything when the file is missing or path is null or empty.
        /// An empty password sets no password, and files already under path are overwritten without
        /// prompting.
        /// </summary>
        public static bool ExtractZipFile(FileInfo fileInfo, string path, string password = "")
        {
            if (fileInfo == null || !fileInfo.Exists)
            {
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                using (var zip = ZipFile.Read(fileInfo.FullName))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Password = password;
                    }
                    zip.ExtractAll(path, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception error)
            {
                ErrorCollector logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(error, DalnoNor.MessageStatus.Error);

                return false;
            }
        }

        /// <summary>
        /// Passing false and an empty archive directory stores every file flat at the archive root,
        /// dropping its folders. Source files are deleted only after the archive is saved. If one
        /// delete throws, files deleted before it stay gone and false is returned although the
        /// archive exists.
        /// </summary>
        public static bool ZipToFile(this FileInfo[] files, string fileName, bool deleteSourceFiles, string password = "")
        {
            try
            {
                using (var zip = new ZipFile(Encoding.UTF8))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }

                    zip.AddFiles(files.Select(f => f.FullName), false, "");
                    zip.Save(fileName);
                }
                if (deleteSourceFiles)
                {
                    foreach (var fileInfo in files)
                    {
                        fileInfo.Delete();
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(error, DalnoNor.MessageStatus.Error);

                return false;
            }
        }

        /// <summary>
        /// Adds one file and renames its entry, so x.dat can be stored as report.xml inside the
        /// archive. The source is deleted only after a successful save.
        /// </summary>
        public static bool ZipToFile(this FileInfo fileInfo, string zipFileName, string archivFileName, bool deleteSourceFile, string password = "")
        {
            try
            {
                using (var zip = new ZipFile(Encoding.UTF8))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }

                    (zip.AddFile(fileInfo.FullName)).FileName = archivFileName;
                    zip.Save(zipFileName);
                }
                if (deleteSourceFile)
                {
                    fileInfo.Delete();
                }
                return true;
            }
            catch (Exception error)
            {
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(error, DalnoNor.MessageStatus.Error);

                return false;
            }
        }

        /// <summary>
        /// Builds the archive in a new MemoryStream that the caller owns and receives rewound to
        /// position 0. Null means the whole build failed.
        /// </summary>
        public static MemoryStream ZipFilesToMemoryStream(string folder, List<CheckedFileInfo> toAdd, string password = "")
        {

            try
            {
                var zipStream = new MemoryStream();
                using (var zip = new ZipFile(Encoding.UTF8))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }

                    // Only items with IsFile are added, and ToList takes a snapshot of them first.
                    foreach (var checkedFile in toAdd.Where(p => p.IsFile).ToList())
                    {
                        try
                        {
                            // Encryption and Password on the ZipFile apply to entries added after
                            // they are set. Switching them before each AddFile gives protected
                            // files AES-256 with the password and stores the rest unencrypted.
                            if (checkedFile.IsProtected())
                            {
                                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                                zip.Password = password;
                            }
                            else
                            {
                                zip.Password = "";
                                zip.Encryption = EncryptionAlgorithm.None;
                            }

                            // For folder /data and file /data/sub/a.txt the relative path is
                            // sub/a.txt. The value after ExtractFilePath is used as the entry's
                            // directory in the archive, and AddFile keeps the file's own name
                            // inside it.
                            var path1 = Path.GetRelativePath(folder, checkedFile.FileInfo.FullName);
                            path1 = MhFunctions.ExtractFilePath(path1);
                            zip.AddFile(checkedFile.FileInfo.FullName, path1);
                        }
                        catch (Exception e)
                        {
                            // A failing file is logged and skipped, so the archive is still saved
                            // with the remaining files.
                            var logger = SingletonProvider<ErrorCollector>.Instance;
                            logger.Add(e, DalnoNor.MessageStatus.Error);
                        }
                    }

                    zip.Save(zipStream);
                    // Rewinds after Save so the caller reads the archive from its start.
                    zipStream.Seek(0, SeekOrigin.Begin);
                    return zipStream;
                }
            }
            catch (Exception error)
            {
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(error, DalnoNor.MessageStatus.Error);

                return null;
            }
        }
        
        /// <summary>
        /// Follows the same per-file rules as ZipFilesToMemoryStream but writes into the caller's
        /// stream and leaves its position after the written data. True is returned even when some
        /// files were skipped.
        /// </summary>
        public static bool ZipFolder(string folder, Stream zipStream, List<CheckedFileInfo> toAdd, string password = "")
        {
            try
            {
                using (var zip = new ZipFile(Encoding.UTF8))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }

                    foreach (var checkedFile in toAdd.Where(p => p.IsFile).ToList())
                    {
                        try
                        {
                            if (checkedFile.IsProtected())
                            {
                                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                                zip.Password = password;
                            }
                            else
                            {
                                zip.Password = "";
                                zip.Encryption = EncryptionAlgorithm.None;
                            }

                            var path1 = Path.GetRelativePath(folder, checkedFile.FileInfo.FullName);
                            path1 = MhFunctions.ExtractFilePath(path1);
                            zip.AddFile(checkedFile.FileInfo.FullName, path1);
                        }
                        catch (Exception e)
                        {
                            var logger = SingletonProvider<ErrorCollector>.Instance;
                            logger.Add(e, DalnoNor.MessageStatus.Error);
                        }
                    }

                    zip.Save(zipStream);
                }
                return true;
            }
            catch (Exception error)
            {
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(error, DalnoNor.MessageStatus.Error);

                return false;
            }
        }
    }
}
