/*
 * Drives the app through Host commands on a data folder made from the README. It checks each
 * screen's text and the MANGEL table, then starts a fresh Host on the same folder to see that the
 * defect is still listed. The second test goes through an inspection's screens to the defect list
 * and checks that editing a defect does not list it twice.
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace AlvaDor.Tests
{
    // Defects on the README's data folder: a defect taken from the catalogue is stored with its booleans as the
    // code reads them (J/N) and is listed again after the app starts anew.
    [Collection("Android data folder")]
    public class DefectTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, because xUnit makes a new instance per test, so
        /// runs never share data; Dispose removes the folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-defect-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => TestDevice.Delete(dir);

        /// <summary>
        /// Returns the screen that the tap on btnOaMangel leads to, after TestDevice.Take(host, 1).
        /// Callers expect that screen to be ActMangel.
        /// </summary>
        private static string OpenDefects(Host host)
        {
            TestDevice.Take(host, 1);
            return host.Execute("tap btnOaMangel");
        }

        [Fact]
        public void ADefectFromTheCatalogueIsStoredAndListedAfterARestart()
        {
            TestDevice.CreateFromReadme(dir);
            var host = new Host();
            host.Start(dir);
            Assert.StartsWith("== ActMangel", OpenDefects(host));
            Assert.StartsWith("== ActMangelauswahl", host.Execute("menu Hinzufügen"));
            host.Execute("pick listView 0");
            Assert.StartsWith("== ActEditMangel", host.Execute("pick listView 0"));
            Assert.Contains("1: Der Rauchfang ist versottet. | 1.01 | Rauchfang versottet | Aktiv", host.Execute("menu Weiter"));
            Assert.Equal("J", TestDevice.Query(dir, "SELECT BEANSTANDUNG FROM MANGEL WHERE TITEL = 'Rauchfang versottet'")[0]);

            // A new Host started on the same folder stands for the app starting anew. Only what
            // was stored in the folder can make the defect appear again.
            host = new Host();
            host.Start(dir);
            Assert.Contains("1: Der Rauchfang ist versottet. | 1.01 | Rauchfang versottet | Aktiv", OpenDefects(host));

            // the Kehrung's menu item Mängelerfassung opens the defects too
            Assert.StartsWith("== ActKehrung", host.Execute("back"));
            Assert.StartsWith("== ActMangel", host.Execute("menu Mängelerfassung"));
        }

        [Fact]
        public void ADefectAddedInAnInspectionAndEditedAgainIsListedOnce()
        {
            TestDevice.CreateFromReadme(dir);
            var host = new Host();
            host.Start(dir);
            TestDevice.Take(host, 2);
            host.Execute("pick listView 0");
            host.Execute("menu Weiter");
            host.Execute("type tvSachverst Ra");
            host.Execute("pick tvSachverst 0");
            host.Execute("pick spUbObjekttyp 1");
            Assert.StartsWith("== ActMangel", host.Execute("menu Weiter"));
            host.Execute("menu Hinzufügen");
            host.Execute("pick listView 0");
            host.Execute("pick listView 0");
            host.Execute("menu Weiter");
            host.Execute("pick listView 0");
            // Row 0 is the defect just added, and Bearbeiten reopens it. After Weiter the list
            // must still hold exactly that row: row 0 is present and there is no row 1.
            Assert.StartsWith("== ActEditMangel", host.Execute("menu Bearbeiten"));
            var screen = host.Execute("menu Weiter");
            Assert.Contains("0: Der Rauchfang ist versottet. | 1.01 | Rauchfang versottet | Aktiv", screen);
            Assert.DoesNotContain("1: Der Rauchfang", screen);
        }
    }
}
