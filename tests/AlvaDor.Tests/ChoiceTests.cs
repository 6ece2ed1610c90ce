using System;
using System.Globalization;
using System.IO;
using AndroidHost;
using Xunit;

namespace AlvaDor.Tests
{
    // Choosing the work, the day statistics, the SQL screen, the settings and the device on the
    // README's data folder, through the host.
    [Collection("Android data folder")]
    public class ChoiceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-choice-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh copy of the folder.
        /// </summary>
        public ChoiceTests() => TestDevice.CreateFromReadme(dir);

        public void Dispose() => TestDevice.Delete(dir);

        [Fact]
        public void ARouteChosenBesideTodaysWorkShowsInTheWorkListAndIsKeptForTheNextStartBesideTheDoneOnes()
        {
            var host = new Host();
            host.Start(dir);
            host.Execute("back");
            host.Execute("menu Hinzufügen");
            // The third entry of the choice list is the route choice.
            Assert.StartsWith("== ActAuswahlRoute", host.Execute("pick listView 2"));
            host.Execute("menu Weiter");
            Assert.Contains("1: Route ", host.Execute("back"));
            var screen = host.Execute("menu Weiter");
            Assert.Contains("08:00 | 1001 | Anna Huber", screen);
            Assert.Contains("1031 | Eva Wagner | Hauptstraße 9", screen);

            // the next start loads both lists again; with today's done appointments (view 22) and today's work
            // unchecked, the work list shows the done ones and the route
            host = new Host();
            Assert.Contains("1031 | Eva Wagner", host.Start(dir));
            host.Execute("back");
            host.Execute("menu Hinzufügen");
            Assert.StartsWith("== ActAuswahlErledigt", host.Execute("pick listView 10"));
            host.Execute("menu Weiter");
            host.Execute("back");
            // This unchecks today's work, so Anna Huber's appointment is missing from the list
            // that follows.
            host.Execute("pick listParameter 0");
            screen = host.Execute("menu Weiter");
            Assert.Contains("07:00 | 1002 | Karl Maier", screen);
            Assert.Contains("1031 | Eva Wagner", screen);
            Assert.DoesNotContain("1001 | Anna Huber", screen);
        }

        [Fact]
        public void TheAppointmentChoiceOpensOnThisWeekAndStepsBackToTheWeeksBeforeWeekOne()
        {
            var host = new Host();
            host.Start(dir);
            host.Execute("back");
            host.Execute("menu Hinzufügen");
            int week = ISOWeek.GetWeekOfYear(DateTime.Today);
            Assert.Contains($"btnKw Button \"KW {week}\"", host.Execute("pick listView 1"));
            // week -1 is the second week before the Monday of this year's ISO week 1
            var week1 = ISOWeek.ToDateTime(DateTime.Today.Year, 1, DayOfWeek.Monday);
            string screen = null;
            // Going from KW n to KW -1 takes n + 1 taps. For example, from week 10 the taps pass 9
            // … 0 and reach -1 on the 11th.
            for (int i = 0; i <= week; i++)
                screen = host.Execute("tap btnMoveLeft");
            Assert.Contains("btnKw Button \"KW -1\"", screen);
            // KW -1 runs from Monday, 14 days before week 1's Monday, to Sunday, 8 days before it.
            Assert.Contains($"tvVonDatum TextView \"{week1.AddDays(-14):dddd, dd.MMMM yyyy}\"", screen);
            Assert.Contains($"tvBisDatum TextView \"{week1.AddDays(-8):dddd, dd.MMMM yyyy}\"", screen);
        }

        [Fact]
        public void TheSqlScreenAnswersASelectWithItsRowsAndAWrongSelectWithFalse()
        {
            var host = new Host();
            host.Start(dir);
            host.Execute("back");
            host.Execute("menu Einstellungen");
            host.Execute("tap btnSql");
            host.Execute("type edSql SELECT NUMMER, WEGZEIT FROM OBJEKT WHERE NUMMER = '1002'");
            Assert.Contains("0: 1002 | 15", host.Execute("tap btnExecute"));
            host.Execute("type edSql SELECT * FROM NIXDA");
            // A select that fails shows one row, False, instead of throwing.
            Assert.Contains("0: False", host.Execute("tap btnExecute"));
        }

        [Fact]
        public void TheSettingsEmployeeCountsTheDayStatisticsOnTheNextStartAndAnUnpairedDeviceShowsItsId()
        {
            // Without Settings.xml the start opens the settings first.
            File.Delete(Path.Combine(TestDevice.AppDir(dir), "Settings.xml"));
            var host = new Host();
            Assert.StartsWith("== ActSettings", host.Start(dir));
            host.Execute("pick spMitarbeiter 1");
            for (int i = 0; i < 6; i++)
                host.Execute("tap tvDeviceName");
            host.Execute("menu Weiter");

            // the employee's done work today: object 1002 with its travel time (WEGZEIT 15 minutes)
            host = new Host();
            Assert.StartsWith("== ActArbeitsliste", host.Start(dir));
            var screen = host.Execute("menu Statistik");
            // There are four appointments in all, four open and one object. The working time 00:15
            // is object 1002's WEGZEIT of 15 minutes.
            Assert.Contains("tbGesamt TextView \"4\"", screen);
            Assert.Contains("tbOffen TextView \"4\"", screen);
            Assert.Contains("tbObjekte TextView \"1\"", screen);
            Assert.Contains("tbArbeitszeit TextView \"00:15\"", screen);

            // not paired: the device id screen, with the pairing request in LOG (a folder of the recipe)
            TestDevice.Execute(dir, "UPDATE ANWENDER SET IDRANGE = 0");
            host = new Host();
            Assert.StartsWith("== ActDeviceId", host.Start(dir));
            // Exactly one pairing request is written.
            Assert.Single(Directory.GetFiles(Path.Combine(TestDevice.AppDir(dir), "LOG"), "3_*.inf"));
            // Weiter: the app with the database on the device, without the device id screen again
            Assert.StartsWith("== ActMain", host.Execute("menu Weiter"));
        }
    }
}
