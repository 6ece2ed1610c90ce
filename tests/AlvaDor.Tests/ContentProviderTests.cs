using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Database;
using AndroidX.Core.App;
using beldadex.appchim;
using MiraVex;
using Mono.Data.Sqlite;
using Xunit;

namespace AlvaDor.Tests
{
    // What companion apps read from the device: the database through the app's content provider, and shared files
    // through its ContentProviderService.
    [Collection("Android data folder")]
    public class ContentProviderTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-content-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string appDir;

        public ContentProviderTests()
        {
            Android.Content.Context.DataFolder = dir;
            appDir = Path.Combine(dir, "files", "AppChim");
            PackageManager.InstallComponents(typeof(AppChimDBProvider).Assembly);
        }

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void CompanionQueriesObjectsChimneysAndFireplacesOnceTheDatabaseIsThere()
        {
            var resolver = Application.Context.ContentResolver;
            const string objekte = "SELECT NUMMER, ID FROM OBJEKT WHERE NUMMER LIKE ? ORDER BY NUMMER";

            // installed before the device has its database: no answer until the app tells the provider it is there
            Assert.Null(resolver.Query(DBProviderObjekte.URI, null, objekte, new[] { "10%" }, null));
            Assert.False(DBProviderDBAvailable.InformDBProvider());

            Directory.CreateDirectory(Path.Combine(appDir, "SDF"));
            using (var db = new SqliteConnection("Data Source=" + Path.Combine(appDir, "SDF", "PChim.db")))
            {
                db.Open();
                using var cmd = db.CreateCommand();
                cmd.CommandText = @"CREATE TABLE OBJEKT (NUMMER TEXT, ID INTEGER);
                    CREATE TABLE RAUCHFANG (OBJEKT TEXT, BEZEICHNUNG TEXT, ID INTEGER);
                    CREATE TABLE FEUERSTAETTE (OBJEKT TEXT, BEZEICHNUNG TEXT, ID INTEGER);
                    INSERT INTO OBJEKT VALUES ('1001', 1), ('1002', 2), ('2001', 3);
                    INSERT INTO RAUCHFANG VALUES ('1001', 'Fang Küche', 11), ('1001', 'Fang Bad', 12), ('1002', 'Fang 1', 13);
                    INSERT INTO FEUERSTAETTE VALUES ('1002', 'Gastherme', 21), ('1001', 'Kachelofen', 22);";
                cmd.ExecuteNonQuery();
            }
            Assert.True(DBProviderDBAvailable.InformDBProvider());

            Assert.Equal(new[] { "1001", "1002" }, Column(resolver.Query(DBProviderObjekte.URI, null, objekte, new[] { "10%" }, null), "NUMMER"));
            Assert.Equal(new[] { "Fang Küche", "Fang Bad" },
                Column(resolver.Query(DBProviderRauchfaenge.URI, null, DBProviderRauchfaenge.TABLE.Td.SelectQuery, new[] { "1001" }, null), "BEZEICHNUNG"));
            Assert.Equal(new[] { "Gastherme" },
                Column(resolver.Query(DBProviderFeuerstaetten.URI, null, DBProviderFeuerstaetten.TABLE.Td.SelectQuery, new[] { "1002" }, null), "BEZEICHNUNG"));

            // a path the provider does not know gets no answer
            Assert.Null(resolver.Query(Android.Net.Uri.Parse("content://beldadex.appchim/Unbekannt"), null, objekte, new[] { "%" }, null));
        }

        [Fact]
        public void CompanionGetsTheTextOfASharedFileThroughTheService()
        {
            Directory.CreateDirectory(appDir);
            File.WriteAllText(Path.Combine(appDir, "Config.txt"), "PDA7\nTablet Huber");
            ActivityCompat.RequestPermissions(null, new[] { "beldadex.appchim.REQUEST_FILE" }, 8000);

            var recipient = new Recipient();
            AndroidContentConnection.Instance.LoadFile("Config.txt", recipient);
            Assert.Empty(recipient.Received);

            Assert.True(new PlaceHolderActivity(Application.Context).StartService());
            Assert.Equal(new[] { ("Config.txt", "PDA7\nTablet Huber\n") }, recipient.Received);

            // a file that is not there gets no reply
            AndroidContentConnection.Instance.LoadFile("Fehlt.txt", recipient);
            Assert.Single(recipient.Received);
        }

        private static List<string> Column(ICursor cursor, string column)
        {
            var values = new List<string>();
            for (bool row = cursor.MoveToFirst(); row; row = cursor.MoveToNext())
                values.Add(cursor.GetString(cursor.GetColumnIndex(column)));
            cursor.Close();
            return values;
        }

        private class Recipient : ISharedFileRecipient
        {
            public List<(string, string)> Received { get; } = new List<(string, string)>();

            public void SharedFileReceived(string file, string content) => Received.Add((file, content));
        }
    }
}
