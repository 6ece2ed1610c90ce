using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidHost;
using JALVORO.Controller;
using JALVORO.Engine;
using JALVORO.Engine.SQLCommFolder;
using MDPlattformAdapter;
using MeldaVex.DBLoader;
using MeldaVex.FtpService;
using MeldaVex.GZip;
using OfficeSync;
using ValreVio;
using Xunit;

namespace AlvaDor.Tests
{
    // The sync with the office: the device built as the program builds it (PlattformAdapterAndroid, the sync service's
    // controller), the FTP server (Debian's pyftpdlib) on 127.0.0.1, the office's end replaced by stubs/OfficeSync.
    [Collection("Android data folder")]
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder named by a GUID, so repeated or parallel runs never
        /// share a device. The collection keeps classes apart that set the static
        /// Android.Content.Context.DataFolder.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-sync-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly FtpServer server;
        private readonly Office office;
        private readonly PlattformAdapterAndroid adapter;
        private readonly ControllerMdService ctrl;
        private readonly List<int> notified = new List<int>();

        public SyncTests()
        {
            // The server's root is the parent of this folder, so FtpRootDir "Kehrer" in ftp.xml
            // and the Office stub point at the same exchange folder.
            var exchange = Directory.CreateDirectory(Path.Combine(dir, "ftp", "Kehrer")).FullName;
            office = new Office(exchange);
            server = new FtpServer(Path.GetDirectoryName(exchange));
            // The server picks its port, and ftp.xml is written with it, so the device reaches
            // this server and no other.
            var port = server.Port;

            // the device: its database with the synchronised tables of the office, its folders and ftp.xml
            Android.Content.Context.DataFolder = dir;
            // TABID 47 must match the TabId of the office's changes for NOTIZ. Notes 500 and 501
            // are the rows the first test deletes and updates.
            TestDevice.Create(dir, @"
                INSERT INTO LOG_TABLES (TABID, TABNAME, SYNCWRITE, SYNCREAD, TABOPTIONS) VALUES (47, 'NOTIZ', 3, 3, '');
                INSERT INTO NOTIZ (ID, OBJEKT, INHALT, MOBILE) VALUES (500, '1001', 'Schlüssel beim Nachbarn', 'J'), (501, '1001', 'Hund', 'J');");
            var app = TestDevice.AppDir(dir);
            foreach (var folder in new[] { "LOG", "BAK", "ERR", "DAT", "INF", "PDF" })
                Directory.CreateDirectory(Path.Combine(app, folder));
            var xml = Path.Combine(app, "ftp.xml");
            // ftp.xml is written through the program's own JalvoroFtpService, so it has the form
            // the sync reads.
            new JalvoroFtpService(xml, UnitLogin.GetPw(""), false).SaveToXml(
                new FtpParams { Username = "kehrer", Password = "geheim", FtpServer = "127.0.0.1", Port = port, FtpRootDir = "Kehrer" }, xml);

            // The adapter is made only after DataFolder is set and the folder is filled, so it
            // opens this device's files.
            adapter = PlattformAdapterAndroid.NewInstance();
            ctrl = new ControllerMdService(adapter, null);
            // Notifications are collected so the database test can look for DBFILE_CHANGED.
            ctrl.OnNotifyChange += (sender, e) => notified.Add(e.ChangeId);
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(dir, true);
        }

        // "Synchronisieren" of the sync service
        private void Sync() => Assert.True(ctrl.HandleAction(312, null));

        private List<object> Query(string sql) => TestDevice.Query(dir, sql);

        [Fact]
        public void ChangesOfTheOfficeAreAppliedAndAcknowledged()
        {
            // ERSTELLDATUM is given as dd.MM.yyyy text and is parsed under the de-AT culture set
            // by TestDevice's module initializer. The assertions below show States 1, 2 and 4
            // applied as insert, update and delete.
            var neu = new OfficeChange { Id = 9001, TabId = 47, Table = "NOTIZ", State = 1, Referenzid = 600, Jahr = 2026 }
                .Field("ID", "Int32", "600").Field("OBJEKT", "String", "1001").Field("INHALT", "String", "Zufahrt über Hof")
                .Field("MOBILE", "String", "J").Field("ERSTELLDATUM", "DateTime", "05.01.2026 08:30:00").Field("BUCHUNG", "String", "nur im Büro");
            var geaendert = new OfficeChange { Id = 9002, TabId = 47, Table = "NOTIZ", State = 2, Referenzid = 501 }
                .Field("INHALT", "String", "Hund, bissig");
            var geloescht = new OfficeChange { Id = 9003, TabId = 47, Table = "NOTIZ", State = 4, Referenzid = 500 }
                .Field("ID", "Int32", "500");
            // TabId 99 is not registered in the device's LOG_TABLES. The sync must still succeed,
            // and this change is acknowledged with 8.
            var fremd = new OfficeChange { Id = 9004, TabId = 99, Table = "RECHNUNG", State = 1, Referenzid = 1 }
                .Field("ID", "Int32", "1");
            office.SendChanges("PDA1", new[] { neu, geaendert, geloescht, fremd });

            Sync();

            Assert.Equal(new object[] { "Zufahrt über Hof" }, Query("SELECT INHALT FROM NOTIZ WHERE ID=600"));
            // Compared as a DateTime, so the check does not depend on the text form SQLite
            // returns.
            Assert.Equal(new DateTime(2026, 1, 5, 8, 30, 0), Convert.ToDateTime(Query("SELECT ERSTELLDATUM FROM NOTIZ WHERE ID=600").Single()));
            Assert.Equal(new object[] { "Hund, bissig" }, Query("SELECT INHALT FROM NOTIZ WHERE ID=501"));
            Assert.Empty(Query("SELECT ID FROM NOTIZ WHERE ID=500"));

            // the next sync sends the acknowledgements: done, and not applicable for a table the device does not have
            Sync();
            // The acknowledgements leave the device only with the second sync, so ReceiveChanges
            // must follow it.
            office.ReceiveChanges("PDA1");
            Assert.Equal(new Dictionary<int, int> { [9001] = 7, [9002] = 7, [9003] = 7, [9004] = 8 }, office.Acknowledged);
        }

        [Fact]
        public void NewDatabaseOfTheOfficeReachesTheSdfFolder()
        {
            var officeDb = Path.Combine(dir, "office");
            // A second device folder under dir supplies the database file that the office sends.
            TestDevice.Create(officeDb);
            var db = Path.Combine(TestDevice.AppDir(officeDb), "SDF", "PChim.db");
            office.SendDatabase("PDA1", db);

            Sync();

            // Single() fails when no file or more than one file with the pattern 0_PDA1_*.db
            // arrives.
            var received = Directory.GetFiles(Path.Combine(TestDevice.AppDir(dir), "SDF"), "0_PDA1_*.db").Single();
            Assert.Equal(File.ReadAllBytes(db), File.ReadAllBytes(received));
            Assert.Contains(StdMessages.DBFILE_CHANGED, notified);
            // The received file is not installed yet; login marks the database as in preparation.
            Assert.True(adapter.DevInfo.DbLoader.DieserAnwender.Login.DatabaseInPreparation);
        }
    }

    // The sync as the program runs it: the settings' Synchronisieren (btnSync) asks the app's controller, the Application
    // passes the request (365) to the sync's controller in the background and its notifications back to the app's
    // controller; the FTP server (pyftpdlib) on 127.0.0.1, the office's end replaced by stubs/OfficeSync.
    [Collection("Android data folder")]
    public class SyncButtonTests : IDisposable
    {
        /// <summary>
        /// The folder is not created here; CreateFromReadme creates it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-syncbutton-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// TestDevice.Delete retries, since the app's background sync may still hold files.
        /// </summary>
        public void Dispose() => TestDevice.Delete(dir);

        private void WriteFtpXml(int port, string password)
        {
            var xml = Path.Combine(TestDevice.AppDir(dir), "ftp.xml");
            new JalvoroFtpService(xml, UnitLogin.GetPw(""), false).SaveToXml(
                new FtpParams { Username = "kehrer", Password = password, FtpServer = "127.0.0.1", Port = port, FtpRootDir = "Kehrer" }, xml);
        }

        // taps btnSync and waits (30 s at most) until the sync's controller, through the app's controller, says it rests
        private static string Sync(Host host)
        {
            // The handler may run on the background thread that the Application passes the sync
            // to, so the wait uses a semaphore.
            using var resting = new System.Threading.SemaphoreSlim(0);
            var ctrl = ((AlvaDor.Views.IChimApplication)Android.App.Application.Context).GetController();
            LorleVel.ControllerBase.NotifyChangeEventHandler handler = (sender, e) =>
            {
                // Only ChangeId 2001 with "Sync ruhend" ends the wait; every other notification
                // passes.
                if (e.ChangeId == 2001 && "Sync ruhend".Equals(e.Parameter)) resting.Release();
            };
            // The handler is attached before the tap, so a fast sync's notification is not missed.
            ctrl.OnNotifyChange += handler;
            host.Execute("tap btnSync");
            // The 30 s bound fails the test instead of letting it hang.
            Assert.True(resting.Wait(TimeSpan.FromSeconds(30)), "the sync did not end");
            // The handler is detached before `using` disposes the semaphore, so a later sync never
            // releases a disposed semaphore.
            ctrl.OnNotifyChange -= handler;
            return host.Execute("screen");
        }

        private static Host OpenSettings(string dir)
        {
            var host = new Host();
            host.Start(dir);
            Assert.StartsWith("== ActMain", host.Execute("back"));
            Assert.StartsWith("== ActSettings", host.Execute("menu Einstellungen"));
            return host;
        }

        [Fact]
        public void TheSyncButtonSendsTheDevicesChangesAndAppliesTheOffices()
        {
            TestDevice.CreateFromReadme(dir);
            // NOTIZ must be a synchronised table for the office's note to be applied at 194.
            TestDevice.Execute(dir, "INSERT INTO LOG_TABLES (TABID, TABNAME, SYNCWRITE, SYNCREAD, TABOPTIONS) VALUES (47, 'NOTIZ', 3, 3, '');");
            var exchange = Directory.CreateDirectory(Path.Combine(dir, "ftp", "Kehrer")).FullName;
            var office = new Office(exchange);
            using var server = new FtpServer(Path.GetDirectoryName(exchange));

            // a wrong password: the sync ends, the app goes on, nothing reaches the server
            WriteFtpXml(server.Port, "falsch");
            // The wrong password must not leave the app stuck: the settings screen is still shown
            // after the sync ends.
            Assert.StartsWith("== ActSettings", Sync(OpenSettings(dir)));
            Assert.Empty(Directory.GetFiles(Path.Combine(exchange, "LOG")));

            // a defect from the catalogue, then Synchronisieren: its change log reaches the server, the change is sent (11)
            WriteFtpXml(server.Port, "geheim");
            // A fresh host with the correct password; the earlier one is not reused.
            var host = new Host();
            host.Start(dir);
            TestDevice.Take(host, 1);
            host.Execute("tap btnOaMangel");
            host.Execute("menu Hinzufügen");
            host.Execute("pick listView 0");
            host.Execute("pick listView 0");
            host.Execute("menu Weiter");
            Assert.Equal(new object[] { 1L }, TestDevice.Query(dir, "SELECT DISTINCT STATE FROM CHANGES"));
            host.Execute("back");
            host.Execute("back");
            // the work list keeps its selection while the app's process lives: the first entry again for the next start
            host.Execute("pick android:list 0");
            Assert.StartsWith("== ActMain", host.Execute("back"));
            host.Execute("menu Einstellungen");
            Sync(host);
            // The log's name is 1_PDA1_ followed by 14 digits, ending in .xml or .zip.
            Assert.Contains(Directory.GetFiles(Path.Combine(exchange, "LOG")), f => System.Text.RegularExpressions.Regex.IsMatch(Path.GetFileName(f), @"^1_PDA1_\d{14}\.(xml|zip)$"));
            var up = office.ReceiveChanges("PDA1");
            Assert.Contains(up, c => c.Table == "MANGEL" && c.State == 1 && c.Fields["TITEL"].Value == "Rauchfang versottet");
            Assert.Equal(new object[] { 11L }, TestDevice.Query(dir, "SELECT DISTINCT STATE FROM CHANGES"));

            // the office's acknowledgement and its new note arrive with the next sync
            office.Acknowledge("PDA1", 3, up);
            office.SendChanges("PDA1", new[] { new OfficeChange { Id = 9001, TabId = 47, Table = "NOTIZ", State = 1, Referenzid = 600 }
                .Field("ID", "Int32", "600").Field("OBJEKT", "String", "1001").Field("INHALT", "String", "Zufahrt über Hof").Field("MOBILE", "String", "J") });
            Sync(host);
            Assert.Equal(new object[] { "Zufahrt über Hof" }, TestDevice.Query(dir, "SELECT INHALT FROM NOTIZ WHERE ID=600"));
            // the device's change is acknowledged and gone; the office's waits for its acknowledgement
            Assert.Equal(new object[] { 9001L }, TestDevice.Query(dir, "SELECT ID FROM CHANGES"));
        }

        [Fact]
        public void AnUnpairedDeviceInstallsTheOfficesDatabaseAndGoesOnToTheWorkList()
        {
            // the device not paired, without appointments; the office's database for it: the README's, paired (IDRANGE 3)
            TestDevice.CreateFromReadme(dir);
            // IDRANGE 0 leaves the device unpaired. With TERMIN empty, any appointment later on
            // the work list can only come from the office's database.
            TestDevice.Execute(dir, "UPDATE ANWENDER SET IDRANGE = 0; DELETE FROM TERMIN;");
            var officeDb = Path.Combine(dir, "office");
            TestDevice.CreateFromReadme(officeDb);
            var exchange = Directory.CreateDirectory(Path.Combine(dir, "ftp", "Kehrer")).FullName;
            using var server = new FtpServer(Path.GetDirectoryName(exchange));
            WriteFtpXml(server.Port, "geheim");
            new Office(exchange).SendDatabase("PDA1", Path.Combine(TestDevice.AppDir(officeDb), "SDF", "PChim.db"));

            // the device id screen's sync fetches the database, Aktualisieren installs it and the app goes on
            var host = new Host();
            Assert.StartsWith("== ActDeviceId", host.Start(dir));
            var screen = host.Execute("tap btnSend");
            // The fetch and installation run in the background. The loop polls up to 300 × 100 ms,
            // about 30 s, for the work list.
            for (int i = 0; i < 300 && !screen.StartsWith("== ActArbeitsliste"); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = host.Execute("screen");
            }
            Assert.Contains("08:00 | 1001 | Anna Huber", screen);
            // IDRANGE 3 comes from the installed database; the device's own value was 0.
            Assert.Equal(new object[] { 3L }, TestDevice.Query(dir, "SELECT IDRANGE FROM ANWENDER"));
        }
    }

    // The rules the sync rests on.
    public class SyncRuleTests
    {
        [Fact]
        public void TablesWithBlobsAndChainedTables()
        {
            // the office's log of a table with blob fields has a second part (LOGBLOBFIELDS)
            Assert.False(DataCheckTables.HasBlobs((int)eTables.TablePartei));
            Assert.True(DataCheckTables.HasBlobs((int)eTables.TableObjekt));

            // a new planned service takes the planned values along, an update does not
            var insert = new RecordChange { Tabid = (short)eTables.TablePlanleistung, State = 11 };
            // Cast and Single require exactly one chained table for a new planned service (State
            // 11).
            var chained = DataCheckTables.GetChainedTables(insert).Cast<MeldaVex.DBConnection.TableDescription>().Single();
            Assert.Contains("FROM PLANLEISTUNG WHERE ID=@PLANLEISTUNG", chained.SqlSelect);
            Assert.Equal("@PLANLEISTUNG", chained.Parameters.Single().Name);
            // When there is no chain, the result is null, not an empty list.
            Assert.Null(DataCheckTables.GetChainedTables(new RecordChange { Tabid = (short)eTables.TablePlanleistung, State = 12 }));
            Assert.Null(DataCheckTables.GetChainedTables(new RecordChange { Tabid = (short)eTables.TableObjekt, State = 11 }));
        }

        [Fact]
        public void SqlSyntaxOfTheOfficeDatabase()
        {
            // the office's database knows neither INSERT OR IGNORE nor double quotes; such a command may fail
            var sql = SqlSyntaxChanger.ChangeSyntax("INSERT OR IGNORE INTO PoolObjekt(ID, Objekt) VALUES (1, \"1001\")", false);
            // Spaces are collapsed because removing OR IGNORE may leave extra spaces.
            Assert.Equal("INSERT INTO PoolObjekt(ID, Objekt) VALUES (1, '1001')", string.Join(" ", sql.Sql.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)));
            Assert.True(sql.IgnoreError);
            // Every statement of a command with several statements is rewritten.
            Assert.Equal("DELETE FROM X; INSERT INTO Y VALUES (1)", SqlSyntaxChanger.ChangeSyntax("DELETE FROM X; INSERT OR IGNORE INTO Y VALUES (1)", false).Sql);
            Assert.False(SqlSyntaxChanger.ChangeSyntax("UPDATE X SET A=\"b\"", false).IgnoreError);

            // the device's SQLite takes it as it is
            var mobile = SqlSyntaxChanger.ChangeSyntax("INSERT OR IGNORE INTO Y VALUES (\"a\")", true);
            Assert.Equal("INSERT OR IGNORE INTO Y VALUES (\"a\")", mobile.Sql);
            Assert.False(mobile.IgnoreError);

            // insert-or-update of the office: the set fields of the record, matched by the given keys
            var upsert = SqlSyntaxChanger.CreateInsertOrUpdate("ANWENDER", "NAME", new DiAnwender { Name = "PDA1", Idrange = 3 });
            Assert.StartsWith("UPDATE OR INSERT into ANWENDER (", upsert);
            Assert.Contains("NAME, AKTIV, IDRANGE", upsert);
            // LASTSYNC is not set, so it is not listed, and the update does not overwrite the
            // office's value.
            Assert.DoesNotContain("LASTSYNC", upsert);
            Assert.EndsWith("MATCHING(NAME)", upsert);
        }
    }
}
