/*
 * Tests JalvoroFtpService against a real FTP server running inside a temporary folder. Each test
 * gets its own server root containing Kehrer/LOG, a fresh port, and an ftp.xml written by the
 * service's own SaveToXml. One test sends a device log file up and fetches it as the office. The
 * other checks the false results for a wrong password and for failing server commands. Dispose
 * stops the server before deleting the folder, because the server's root lies inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorleVel;
using MeldaVex.FtpService;
using MeldaVex.GZip;
using Xunit;

namespace AlvaDor.Tests
{
    // The FTP channel's service against a real FTP server (Debian's python3-pyftpdlib) on 127.0.0.1.
    [Collection("Android data folder")]
    public class FtpServiceTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-ftp-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string ftpRoot;
        private readonly int port;
        private readonly FtpServer server;

        public FtpServiceTests()
        {
            Android.Content.Context.DataFolder = dir;
            // Kehrer is the FtpRootDir written to ftp.xml, so the LOG folder under it is the one
            // both sides exchange files through.
            ftpRoot = Directory.CreateDirectory(Path.Combine(dir, "server")).FullName;
            Directory.CreateDirectory(Path.Combine(ftpRoot, "Kehrer", "LOG"));
            server = new FtpServer(ftpRoot);
            port = server.Port;
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(dir, true);
        }

        // writes ftp.xml as the program saves it (user and password encrypted) and opens the service as FtpChannelMH does
        private JalvoroFtpService NewService(string password, bool isServer, string dataPath)
        {
            var xml = Path.Combine(dir, "ftp.xml");
            // This first instance only writes the settings file. It uses the same key expression
            // as the instance below, so that instance can read the encrypted user and password
            // back.
            new JalvoroFtpService(xml, UnitLogin.GetPw(""), false).SaveToXml(
                new FtpParams { Username = "kehrer", Password = password, FtpServer = "127.0.0.1", Port = port, FtpRootDir = "Kehrer" }, xml);
            var service = new JalvoroFtpService(xml, UnitLogin.GetPw(""), isServer);
            // Each side gets its own local data folder: the device uploads from its LOG folder and
            // the office downloads into its own.
            service.SetLocalPath(dataPath);
            return service;
        }

        [Fact]
        public void DeviceUploadsLogFilesAndOfficeReceivesThem()
        {
            var deviceData = Path.Combine(dir, "device");
            Directory.CreateDirectory(Path.Combine(deviceData, "LOG"));
            File.WriteAllText(Path.Combine(deviceData, "LOG", "1_PDA1_20260105.xml"), "<Changes>Huber</Changes>");
            // The office's mask "1_*.*" does not match this 0_ file, so it must still be on the
            // server after the download.
            File.WriteAllText(Path.Combine(ftpRoot, "Kehrer", "LOG", "0_PDA1_20260105.acc"), "für das Gerät");

            // ModuleFtpChannel.SendLogFiles on the device
            var device = NewService("geheim", false, deviceData);
            // The plain password must not appear in the saved settings.
            Assert.DoesNotContain("geheim", File.ReadAllText(Path.Combine(dir, "ftp.xml")));
            var sent = new List<TransferCompletedEventArgs>();
            device.TransferCompleted += (s, e) => sent.Add(e);
            Assert.True(device.Connect(device.GetRootDir()));
            // The upload takes a bare file name from the local LOG folder. As asserted, the file
            // moves to BAK afterwards, and exactly one transfer event with mode Upload is raised.
            Assert.True(device.Upload(new[] { "1_PDA1_20260105.xml" }));
            Assert.Equal(TransferModes.Upload, sent.Single().TransferMode);
            Assert.False(File.Exists(Path.Combine(deviceData, "LOG", "1_PDA1_20260105.xml")));
            Assert.True(File.Exists(Path.Combine(deviceData, "BAK", "1_PDA1_20260105.xml")));
            device.CloseConnection();

            // ModuleFtpChannel.PrepareConnection and ReceiveLogFiles in the office
            var officeData = Path.Combine(dir, "office");
            var office = NewService("geheim", true, officeData);
            // Connecting with a local path, remote folder and mask lists the matching server
            // files, so FilesAvailable is true with the one 1_ file.
            Assert.True(office.Connect(officeData, "LOG", "1_*.*"));
            Assert.True(office.FilesAvailable());
            var li = office.GetFileList("LOG", "1_*.*");
            Assert.Equal("1_PDA1_20260105.xml", li.Single().Filename);
            // The list fetched again agrees in size with FileList, which the Connect call filled.
            Assert.Equal(li.Single().Size, office.FileList.Single().Size);
            var got = office.Download(li);
            Assert.Equal("1_PDA1_20260105.xml", got.Single().Filename);
            Assert.Equal("<Changes>Huber</Changes>", File.ReadAllText(Path.Combine(officeData, "LOG", "1_PDA1_20260105.xml")));
            // After the download no 1_ file is left on the server, so FilesAvailable turns false;
            // only the 0_ file remains.
            Assert.False(office.FilesAvailable());
            Assert.Equal(new[] { "0_PDA1_20260105.acc" }, Directory.GetFiles(Path.Combine(ftpRoot, "Kehrer", "LOG")).Select(Path.GetFileName));
            office.CloseConnection();
            Assert.False(office.IsConnected());
        }

        [Fact]
        public void WrongPasswordAndFailedServerCommands()
        {
            // A wrong password makes both connect forms return false, and FilesAvailable is false
            // without a connection.
            var bad = NewService("falsch", false, dir);
            Assert.False(bad.Connect());
            Assert.False(bad.Connect(dir, "LOG", "0_*.*"));
            Assert.False(bad.FilesAvailable());

            // ModuleFtpChannel.CheckFtpDir: the root folder is looked up from the login folder, made in its parent
            var ftp = NewService("geheim", false, dir);
            Assert.True(ftp.Connect());
            // DirectoryExists takes a path relative to the login folder, with a trailing slash.
            Assert.True(ftp.DirectoryExists("Kehrer/"));
            Assert.False(ftp.DirectoryExists("Demo/Huber/"));
            // After changing into Kehrer, MakeDir creates TMP there. A second MakeDir returns
            // false because TMP now exists.
            Assert.True(ftp.Connect("Kehrer"));
            Assert.True(ftp.MakeDir("TMP"));
            Assert.False(ftp.MakeDir("TMP"));

            // The file is written straight into the server's folder, outside the FTP connection.
            File.WriteAllText(Path.Combine(ftpRoot, "Kehrer", "TMP", "0_PDA1_1.xml"), "x");
            Assert.False(ftp.RenameFile("TMP/fehlt.xml", "LOG/fehlt.xml"));
            // A rename may move a file between folders, TMP to LOG here; renaming a missing file
            // returns false.
            Assert.True(ftp.RenameFile("TMP/0_PDA1_1.xml", "LOG/0_PDA1_1.xml"));
            Assert.True(File.Exists(Path.Combine(ftpRoot, "Kehrer", "LOG", "0_PDA1_1.xml")));
            // DeleteFiles returns false because one name is missing, yet the existing file listed
            // after it is still deleted.
            Assert.False(ftp.DeleteFiles("LOG", new[] { "fehlt.xml", "0_PDA1_1.xml" }));
            Assert.False(File.Exists(Path.Combine(ftpRoot, "Kehrer", "LOG", "0_PDA1_1.xml")));
        }
    }
}
