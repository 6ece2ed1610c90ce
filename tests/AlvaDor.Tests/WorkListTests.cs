using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JALVORO.Controller;
using LorleVel;
using Xunit;

namespace AlvaDor.Tests
{
    // The work list behind the first screen: ControllerMobile as the program makes it (PlattformAdapterAndroid and a
    // view generator) loads today's appointments of the executing employee through its DataModul from the device
    // database; selecting an entry loads its object with its appointments (DataDetailEvidenz), and DoNext opens the
    // view that the appointment's type names (sweeping or inspection).
    [Collection("Android data folder")]
    public class WorkListTests : IDisposable
    {
        // the view generator of the test: records what the controller asks of the platform
        private class ViewLog : ViewGeneratorBase
        {
            /// <summary>
            /// Each call the controller makes of the platform is recorded in order, so the last
            /// entry is the view just opened.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public override IViewBase CreateView(ControllerBase controller, int viewId) { Calls.Add("view " + viewId); return null; }
            public override IViewBase CreateIntent(object context, int viewId, Dictionary<string, object> intentParams, object uri) { Calls.Add("intent " + viewId); return null; }
            public override int CheckIntent(object context, int viewId, object uri) { Calls.Add("check " + viewId); return 0; }
            public override void OnResult(object activity, int requestCode, object resultCode, object data) => Calls.Add("result " + requestCode);
            public override void SendBroadcast(object context, IViewBase intent) => Calls.Add("broadcast");
            public override void RunApplication(object runParam) => Calls.Add("run " + runParam);
            public override void ShowMessage(string message, string caption, UnitTypeDefs.MessageTyp messageTyp) => Calls.Add("message " + message);
            public override void StartAsyncTask(int actionId, object actionParam) => Calls.Add("task " + actionId);
            public override void StartExternal(int actionId, object actionParam) => Calls.Add("external " + actionId);
            public override void StartService(int actionId, object actionParam) => Calls.Add("service " + actionId);
        }

        /// <summary>
        /// A unique folder per instance; the collection keeps the static DataFolder from being
        /// shared with other classes.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory("worklist").FullName;
        private readonly ViewLog views = new ViewLog();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TodaysAppointmentsOfTheEmployeeOpenTheViewOfTheirType()
        {
            // Stored as yyyy-MM-dd text, the form in which the data module compares dates.
            string heute = DateTime.Today.ToString("yyyy-MM-dd"), morgen = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            int jahr = DateTime.Today.Year, monat = DateTime.Today.Month;
            // in diesem Monat ist eine Kehrung fällig
            string faellig = "000000000000".Remove(monat - 1, 1).Insert(monat - 1, "2");
            // heute ein Kehrtermin und eine Überprüfung des Ausführenden K und eine Messung von X, morgen eine Kehrung
            var ctrl = new ControllerMobile(TestDevice.Start(dir, $@"
                INSERT INTO ORT (ID, PLZ, ORT) VALUES (1, '3100', 'St. Pölten');
                INSERT INTO ADRESSE (ID, STRASSE, ORT) VALUES (1, 'Rathausplatz', 1);
                INSERT INTO PERSON (ID, NAME1, VORNAME, ADRESSE, HNR) VALUES (1, 'Kehrer', 'Karl', 1, 1), (2, 'Huber', 'Anna', 1, 5), (3, 'Maier', 'Max', 1, 7);
                INSERT INTO MITARBEITER (BEZEICHNUNG, PERSON, ID, AKTIV) VALUES ('K', 1, 1, 'J');
                INSERT INTO OBJEKT (NUMMER, ID, BEWOHNER, JAHR, AKTIVIERT, MITARBEITER, ARBEITSSTATUS, FIRMA, PREISKLASSE) VALUES
                    ('1001', 11, 2, {jahr}, 'J', 'K', '{faellig}', 1, 1), ('1002', 12, 3, {jahr}, 'J', 'K', '{faellig}', 1, 1);
                INSERT INTO TERMIN (ID, OBJEKT, DATUM, JAHR, MONAT, TERMINTYP, MITARBEITER, BEZEICHNUNG) VALUES
                    (21, '1001', '{heute} 08:00:00', {jahr}, {monat}, 1, 'K', 'Kehrung'), (22, '1002', '{heute} 09:00:00', {jahr}, {monat}, 2, 'K', 'Überprüfung'),
                    (23, '1002', '{morgen} 08:00:00', {jahr}, {monat}, 1, 'K', 'Kehrung'), (24, '1001', '{heute} 10:00:00', {jahr}, {monat}, 3, 'X', 'Messung');"), views);
            // Only appointments of K count: 24 belongs to X and 23 is tomorrow, so neither reaches
            // the list.
            ctrl.DevInfo.Config.AndroidSettings.Ausfuehrender = "K";
            ctrl.DevInfo.Config.SaveSettings();
            // RunApplication comes before the first DoNext.
            ctrl.RunApplication();

            // die Tagesarbeit des Ausführenden: Listenauswahl 11/1 der Startseite
            ctrl.DoNext(11, 1, false);
            var liste = ctrl.Dm.DmArbeitsliste.GetArbeitsliste().ToList();

            // Sorted, so the check does not depend on the order of the list.
            Assert.Equal(new[] { 21, 22 }, liste.Select(p => p.TerminId ?? 0).OrderBy(p => p));
            var kehrung = liste.Single(p => p.TerminId == 21);
            Assert.Equal("1001", kehrung.Objekt);
            // The address is the resident's (Huber, HNR 5), not the employee's.
            Assert.Equal("Rathausplatz 5", kehrung.StrAdresse);

            // wie in der Arbeitsliste: das Objekt laden, dann DoNext mit dem Termintyp des Eintrags
            Assert.NotNull(ctrl.Dm.DmObjekt.GetObjekt(kehrung));
            Assert.Contains(ctrl.Dm.DmObjekt.DtEvidenz.Termine, p => p.Id == 21);
            // Type 1 (sweeping) is passed as 0 and opens view 62. Other types are passed as 2; the
            // inspection (type 2) opens view 68.
            Assert.True(ctrl.DoNext(30, kehrung.Termintyp == 1 ? 0 : 2, false));
            Assert.Equal("view 62", views.Calls.Last());

            var ueberpruefung = liste.Single(p => p.TerminId == 22);
            Assert.NotNull(ctrl.Dm.DmObjekt.GetObjekt(ueberpruefung));
            Assert.True(ctrl.DoNext(30, ueberpruefung.Termintyp == 1 ? 0 : 2, false));
            Assert.Equal("view 68", views.Calls.Last());
            // No message was shown, so neither step reported a problem to the user.
            Assert.DoesNotContain(views.Calls, p => p.StartsWith("message"));
        }
    }
}
