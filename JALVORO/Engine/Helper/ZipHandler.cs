/*
 * Packs each user's transfer files from the LOG folder under the data path into password-protected
 * zip archives. For every entry in DbLoader.Anwender it first zips the matching .db files into a
 * "_DB.zip" archive. It then zips the remaining non-zip files into a ".zip" archive, but only if
 * one of them is large enough. Any exception ends the run for all later users and is logged as a
 * warning.
 */
using System;
using System.IO;
using System.Linq;
using LorleVel;
using WNGlobals;
using MeldaVex.DBLoader;
using MeldaVex.GZip;

namespace JALVORO.Engine.Helper
{
	static class ZipHandler
	{
		private const int MIN_FILESIZE_FOR_ZIP = 5000;//byte

        public static void ZipTransferFiles(IDevInfo deviceInfo)
		{
            try
            {
                foreach (RecordAnwender anwender in deviceInfo.DbLoader.Anwender)
                {
                    // On the server the pattern is "0_<name>_*.*" and on a client "1_<name>_*.*".
                    string logFileEnding = (deviceInfo.IsServer ? @"0_" : @"1_") + anwender.Name + @"_*.*";

                    var logDir = new DirectoryInfo(Path.Combine(deviceInfo.Config.DataPath, @"LOG"));
                    var filesToZip = logDir.GetFiles(logFileEnding).Where(p => p.Extension.Equals(@".db", StringComparison.InvariantCultureIgnoreCase)).ToArray();
                    if (filesToZip.Any())
                    {
                        ZipService.ZipToFile(filesToZip, Path.Combine(Path.Combine(deviceInfo.Config.DataPath, @"LOG"),
                            DataExchange.CreateLogfileName(deviceInfo.IsServer, anwender.Name)) + "_DB.zip",
                            deleteSourceFiles: true, password: UnitGlobals.GetZipKey());
                    }

                    // The folder is listed again, so this step sees whatever the .db step left
                    // behind.
                    var filesToPtionalZip = logDir.GetFiles(logFileEnding).Where(p => !p.Extension.Equals(@".zip")).ToArray();
                    // Either all of these files are zipped or none are. With sizes 1200, 800 and
                    // 6000 bytes, all three go into the archive. With only 1200 and 800, none
                    // exceeds 5000, and the files stay as they are.
                    if (filesToPtionalZip.Any(p=> p.Length > MIN_FILESIZE_FOR_ZIP))
                    {
                        ZipService.ZipToFile(filesToPtionalZip, Path.Combine(Path.Combine(deviceInfo.Config.DataPath, @"LOG"),
                            DataExchange.CreateLogfileName(deviceInfo.IsServer, anwender.Name)) + ".zip",
                            deleteSourceFiles: true, password: UnitGlobals.GetZipKey());
                    }
                }
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Warning);
            }
        }
	}
}
