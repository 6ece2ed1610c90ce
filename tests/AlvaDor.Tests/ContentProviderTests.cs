/*
 * Checks what companion apps can read from outside the app: database rows through the content
 * resolver and the provider URIs, and a shared file handed to a registered recipient. The
 * constructor points the static Android.Content.Context.DataFolder at a fresh temporary folder,
 * and Dispose removes it through TestDevice.Delete. The class is in the "Android data folder"
 * collection with the other test classes, so xUnit runs them one at a time. This matters because
 * they all set the same static folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Database;
using AndroidHost;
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
        /// <summary>
        /// The folder is created at once because DataFolder points at it before any device is built
        /// in it.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-content-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string appDir;

        public ContentProviderTests()
        {
            Android.Content.Context.DataFolder = dir;
            // Only the path is composed here; the shared-file test creates the folder itself
            // before writing Config.txt into it.
            appDir = Path.Combine(dir, "files", "AppChim");
        }

        public void Dispose() => TestDevice.Delete(dir);

        [Fact]
        public void CompanionQueriesObjectsChimneysAndFireplacesWithTheSharedQueries()
        {
            var resolver = Application.Context.ContentResolver;
            string objekte = DBProviderObjekte.TABLE.Td.SelectQuery;

            // the app installed by the host on the README's device: its provider opens the device's database
            TestDevice.CreateFromReadme(dir);
            // The host must start before the queries run, because the provider reads the device
            // database that this start opens.
            new Host().Start(dir);

            // The provider's own select query is the selection, and "100%" is its one argument; it
            // yields objects 1001 and 1002 in that order.
            Assert.Equal(new[] { "1001", "1002" }, Column(resolver.Query(DBProviderObjekte.URI, null, objekte, new[] { "100%" }, null), "NUMMER"));
            // Chimneys and fireplaces are both filtered by object number 1002, and each returns a
            // single row.
            Assert.Equal(new[] { "R1" },
                Column(resolver.Query(DBProviderRauchfaenge.URI, null, DBProviderRauchfaenge.TABLE.Td.SelectQuery, new[] { "1002" }, null), "BEZEICHNUNG"));
            Assert.Equal(new[] { "F1" },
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
            // LoadFile only records the request; nothing reaches the recipient until the service
            // runs.
            AndroidContentConnection.Instance.LoadFile("Config.txt", recipient);
            Assert.Empty(recipient.Received);

            // Starting the service answers the pending request, and the content arrives with a
            // newline after its last line.
            Assert.True(new PlaceHolderActivity(Application.Context).StartService());
            Assert.Equal(new[] { ("Config.txt", "PDA7\nTablet Huber\n") }, recipient.Received);

            // a file that is not there gets no reply
            AndroidContentConnection.Instance.LoadFile("Fehlt.txt", recipient);
            // The missing file adds no entry, so the list still holds only Config.txt.
            Assert.Single(recipient.Received);
        }

        /// <summary>
        /// Walks the rows from MoveToFirst until MoveToNext returns false and reads the named
        /// column from each. The cursor is closed before returning, and an empty cursor gives an
        /// empty list.
        /// </summary>
        private static List<string> Column(ICursor cursor, string column)
        {
            var values = new List<string>();
            for (bool row = cursor.MoveToFirst(); row; row = cursor.MoveToNext())
                values.Add(cursor.GetString(cursor.GetColumnIndex(column)));
            cursor.Close();
            return values;
        }

        /// <summary>
        /// Keeps each delivered file name and its content in arrival order, so a test can compare
        /// the exact sequence.
        /// </summary>
        private class Recipient : ISharedFileRecipient
        {
            public List<(string, string)> Received { get; } = new List<(string, string)>();

            public void SharedFileReceived(string file, string content) => Received.Add((file, content));
        }
    }
}
