using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace AlvaDor.Tests
{
    // The program's start through the host: the app starts from its launcher (ActMain, view 10) on a device's data
    // folder, goes on to the work list (view 30), which shows today's appointments of the list selection; a tap selects
    // an entry, a second tap takes it: ControllerMobile.DoNext(30, ...) opens the Kehrung (view 62); back returns.
    [Collection("Android data folder")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Only the path; TestDevice.Create makes the folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-start-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => TestDevice.Delete(dir);

        [Fact]
        public void TheWorkListShowsTodaysAppointmentsAndATapOpensTheKehrung()
        {
            // Dates in SQL form, so both appointments fall on today whatever the machine's
            // culture.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // Object 1002 is inserted first with the later time, so the list's order comes from
            // the date, not from insertion or id.
            TestDevice.Create(dir, $@"
                INSERT INTO ORT (ID, PLZ, ORT) VALUES (1, '1010', 'Wien');
                INSERT INTO ADRESSE (ID, STRASSE, ORT) VALUES (1, 'Hauptstraße', 1), (2, 'Ringgasse', 1);
                INSERT INTO PERSON (ID, NAME1, VORNAME, ADRESSE, HNR) VALUES (1, 'Huber', 'Anna', 1, 3), (2, 'Maier', 'Karl', 2, 7);
                INSERT INTO KUNDE (NUMMER, ID, PERSON, ZAHLUNGSART) VALUES ('1001', 1, 1, 1), ('1002', 2, 2, 1);
                INSERT INTO OBJEKT (NUMMER, ID, BEWOHNER, KUNDE, JAHR, AKTIVIERT, KEHRBUCH, FIRMA, PREISKLASSE, ARBEITSSTATUS)
                    VALUES ('1001', 1, 1, '1001', {DateTime.Today.Year}, 'J', 'K1', 1, 1, '222222222222'),
                           ('1002', 2, 2, '1002', {DateTime.Today.Year}, 'J', 'K1', 1, 1, '222222222222');
                INSERT INTO TERMIN (ID, DATUM, OBJEKT, JAHR, MONAT, TERMINTYP, BEZEICHNUNG)
                    VALUES (1, '{today} 09:00:00', '1002', {DateTime.Today.Year}, {DateTime.Today.Month}, 1, 'Kehrung'),
                           (2, '{today} 08:00:00', '1001', {DateTime.Today.Year}, {DateTime.Today.Month}, 1, 'Kehrung');");
            // the sweep's settings (who works) and the list selection: today's work
            File.WriteAllText(Path.Combine(TestDevice.AppDir(dir), "Settings.xml"),
                "<RecordSettings><Ausfuehrender>PDA1</Ausfuehrender></RecordSettings>");
            // Tagesarbeit checked makes the work list show today's appointments.
            File.WriteAllText(Path.Combine(TestDevice.AppDir(dir), "Listenauswahl.xml"),
                "<ArrayOfListenParameter><ListenParameter><Typ>Tagesarbeit</Typ><Checked>true</Checked></ListenParameter></ArrayOfListenParameter>");
            var host = new Host();

            // in the order the work list gives: by date, the first entry selected
            var screen = host.Start(dir);
            Assert.StartsWith("== ActArbeitsliste", screen);
            Assert.Matches(@"\n  >0: [^\n]*08:00 \| 1001 \| Anna Huber \| Hauptstraße 3 \| Kehrung[^\n]*\n   1: [^\n]*09:00 \| 1002 \| Karl Maier", screen);

            // The first pick only moves the selection to row 1; the second pick opens it.
            Assert.Contains("\n  >1: ", host.Execute("pick android:list 1"));
            screen = host.Execute("pick android:list 1");
            Assert.StartsWith("== ActKehrung \"Kehrung\"", screen);
            Assert.Contains("txOdObjektNr TextView \"1002\"", screen);
            Assert.Contains("txOdName TextView \"Karl Maier\"", screen);

            screen = host.Execute("back");
            Assert.StartsWith("== ActArbeitsliste", screen);
            // Back keeps row 1 selected.
            Assert.Contains("\n  >1: ", screen);
        }

        [Fact]
        public void TheFirstStartWithoutASavedListSelectionShowsTodaysWork()
        {
            TestDevice.CreateFromReadme(dir);
            // Without the file, the list selection falls back to today's work.
            File.Delete(Path.Combine(TestDevice.AppDir(dir), "Listenauswahl.xml"));

            var screen = new Host().Start(dir);
            Assert.StartsWith("== ActArbeitsliste", screen);
            Assert.Matches(@"\n  >0: [^\n]*08:00 \| 1001 \| Anna Huber", screen);
        }
    }
}
