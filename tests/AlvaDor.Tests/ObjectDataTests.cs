/*
 * Each test builds a README device in a fresh temporary folder and starts one host in the
 * constructor; xUnit makes a new instance per test, so every test begins on the start screen. The
 * tests enter data on an object's screens, then check both the screen text and the rows read with
 * TestDevice.Query. Where a later start matters, the host field is replaced by a new Host on the
 * same folder. Dispose deletes the folder.
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace AlvaDor.Tests
{
    // What a user enters for an object on the README's data folder: appointments, the building's texts,
    // parties, phone and SMS and notes; each is stored and shown again.
    [Collection("Android data folder")]
    public class ObjectDataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-objdata-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Not readonly, because a test replaces it with a new host to check what a later start
        /// shows.
        /// </summary>
        private Host host = new Host();

        public ObjectDataTests()
        {
            TestDevice.CreateFromReadme(dir);
            host.Start(dir);
        }

        public void Dispose() => TestDevice.Delete(dir);

        [Fact]
        public void AnAppointmentEnteredIsStoredAndListedOneDeletedGoesAndADoneOneAndAFollowUpAreShown()
        {
            TestDevice.Take(host, 1); // the Kehrung of object 1002
            host.Execute("tap btnOaTermine");
            Assert.StartsWith("== ActEditTermin", host.Execute("menu Hinzufügen"));
            // Type position 1 and party position 1 are stored as TERMINTYP 1 and PARTEIID 10, as
            // the query below expects.
            host.Execute("pick spTermintyp 1");
            host.Execute("pick spPartei 1");
            host.Execute("type tvBezeichnung Nachkehrung");
            // Saving returns to the list, where the new row shows the type Kehrung and the typed
            // title.
            Assert.Contains("| Kehrung | Nachkehrung | 1:", host.Execute("tap btnSave"));
            Assert.Equal("Nachkehrung", TestDevice.Query(dir, "SELECT BEZEICHNUNG FROM TERMIN WHERE OBJEKT = '1002' AND TERMINTYP = 1 AND PARTEIID = 10")[0]);

            // rbErledigt switches to the done appointments; the first one opens with today's date
            // at 07:00.
            host.Execute("tap rbErledigt");
            host.Execute("pick listView 0");
            var screen = host.Execute("menu Weiter");
            Assert.StartsWith("== ActDurchgefuehrterTermin", screen);
            Assert.Contains($"tvDatum TextView \"{DateTime.Today:dd.MM.yyyy} 07:00\"", screen);

            host.Execute("back");
            // an appointment deleted leaves the list and the database
            host.Execute("tap rbTermine");
            // Back on the open appointments, position 3 is the new one; it is deleted only after
            // the dialog is confirmed with OK.
            host.Execute("pick listView 3");
            host.Execute("menu Löschen");
            Assert.DoesNotContain("Nachkehrung", host.Execute("dialog OK"));
            Assert.Empty(TestDevice.Query(dir, "SELECT ID FROM TERMIN WHERE BEZEICHNUNG = 'Nachkehrung'"));
            host.Execute("back");
            host.Execute("menu Weiter");
            // Choice 3 with a text saves a follow-up for tomorrow at 00:00, shown together with
            // the text.
            host.Execute("pick spUntAuswahl 3");
            host.Execute("type tvText Hintereingang");
            Assert.Contains($"Nachkehrtermin: {DateTime.Today.AddDays(1):dd.MM.yyyy} 00:00 Hintereingang", host.Execute("tap btnSave"));
        }

        [Fact]
        public void AnAppointmentOpenedForEditingKeepsItsTitle()
        {
            // its own title, not its type's default, is shown and stored again
            TestDevice.Execute(dir, "UPDATE TERMIN SET BEZEICHNUNG = 'Gastherme prüfen' WHERE ID = 3");
            TestDevice.Take(host, 1);
            host.Execute("tap btnOaTermine");
            host.Execute("tap rbTermine");
            // Position 1 is the appointment with ID 3, whose title was changed above, and
            // Bearbeiten shows that title rather than a default.
            host.Execute("pick listView 1");
            var screen = host.Execute("menu Bearbeiten");
            Assert.Contains("tvBezeichnung EditText \"Gastherme prüfen\"", screen);
            // Saving without changes writes the same title back to row 3.
            host.Execute("tap btnSave");
            Assert.Equal("Gastherme prüfen", TestDevice.Query(dir, "SELECT BEZEICHNUNG FROM TERMIN WHERE ID = 3")[0]);
        }

        [Fact]
        public void TheBuildingsTextsAreStored()
        {
            TestDevice.Take(host, 1); // the Kehrung of object 1002
            host.Execute("tap btnOdInfo");
            Assert.StartsWith("== ActEditInfo", host.Execute("menu Hinzufügen"));
            host.Execute("type tvNotiz Schlüssel beim Nachbarn");
            // The date dialog's OK keeps today's date. It appears on the button and is stored in
            // AUFNAHME, which reads back as today at midnight.
            host.Execute("tap btnDatum");
            Assert.Contains($"btnDatum Button \"{DateTime.Today:dd.MM.yyyy}\"", host.Execute("dialog OK"));
            Assert.Contains("txInText TextView \"Schlüssel beim Nachbarn\"", host.Execute("menu Weiter"));
            Assert.Equal("Schlüssel beim Nachbarn", TestDevice.Query(dir, "SELECT FREITEXT FROM OBJEKT WHERE NUMMER = '1002'")[0]);
            Assert.Equal(DateTime.Today, TestDevice.Query(dir, "SELECT AUFNAHME FROM OBJEKT WHERE NUMMER = '1002'")[0]);

            // Bearbeiten opens the same screen on the stored texts
            Assert.Contains("tvNotiz EditText \"Schlüssel beim Nachbarn\"", host.Execute("menu Bearbeiten"));
            // Only the agreement is typed here; the note saved before stays as it was.
            host.Execute("type tvVereinbarung Termin per SMS vereinbaren");
            Assert.Contains("txInVereinbarung TextView \"Termin per SMS vereinbaren\"", host.Execute("menu Weiter"));
            Assert.Equal("Termin per SMS vereinbaren", TestDevice.Query(dir, "SELECT VEREINBARUNG FROM OBJEKT WHERE NUMMER = '1002'")[0]);
        }

        [Fact]
        public void AnEditedPartyIsStoredWithItsSmsFlags()
        {
            TestDevice.Take(host, 1); // the Kehrung of object 1002
            // btnEdit on the object screen opens the phone editor; back returns to the object.
            Assert.StartsWith("== ActEditTelefon", host.Execute("tap btnEdit"));
            host.Execute("back");
            host.Execute("tap btnOaPartei");
            host.Execute("pick listView 0");
            host.Execute("pick listView 0");
            // The README data already has the first SMS box ticked for this party.
            Assert.Contains("cbSms1 CheckBox [x]", host.Execute("menu Bearbeiten"));
            host.Execute("type tvName1 Mayer");
            host.Execute("type tvTel2 0676 7654321");
            host.Execute("tap cbSms2");
            Assert.Contains("0: 1002 | Karl Mayer", host.Execute("menu Weiter"));
            // The stored values are joined by spaces: the new name, the new second number, and the
            // SMS value 3 after cbSms2 was ticked besides cbSms1.
            Assert.Equal("Mayer 0676 7654321 3", TestDevice.Query(dir,
                "SELECT P.NAME1 || ' ' || P.TEL2 || ' ' || P.SMSINDEX FROM PARTEI W JOIN PERSON P ON W.PERSON = P.ID WHERE W.ID = 10")[0]);
        }

        [Fact]
        public void TheSmsScreenHandsTheCustomersMobileNumberToTheMessagingApp()
        {
            host.Execute("menu SMS");
            // Ticking all recipients and sending hands off to another app. That app receives a
            // SENDTO intent whose smsto address starts with the mobile number followed by a
            // semicolon.
            host.Execute("tap chkAlle");
            var screen = host.Execute("tap btnSms");
            Assert.StartsWith("== OtherApps", screen);
            Assert.Contains("TextView \"android.intent.action.SENDTO\"\nTextView \"smsto:06641234567;", screen);
        }

        [Fact]
        public void ANoteIsAddedAcknowledgedAndLeavesTheList()
        {
            Assert.StartsWith("== ActNotiz", TestDevice.Take(host, 0));
            host.Execute("menu Hinzufügen");
            host.Execute("type edInhalt Leiter mitnehmen");
            // Person position 2 is shown as PDA1 in the saved note's row.
            host.Execute("pick spZustaendig 2");
            Assert.Contains("| PDA1 | Leiter mitnehmen", host.Execute("tap btnSave"));
            // Position 1 is the new note; ticking cbQuittiert and saving stores QUITTIERT as J.
            host.Execute("pick listView 1");
            host.Execute("menu Bearbeiten");
            host.Execute("tap cbQuittiert");
            host.Execute("tap btnSave");
            Assert.Equal("J", TestDevice.Query(dir, "SELECT QUITTIERT FROM NOTIZ WHERE INHALT = 'Leiter mitnehmen'")[0]);
            // a note without a person in charge is stored too
            host.Execute("menu Hinzufügen");
            host.Execute("type edInhalt Hintertür benutzen");
            Assert.Contains($"{DateTime.Today:dd.MM.yyyy} | Hintertür benutzen", host.Execute("tap btnSave"));
            // With no person picked, ZUSTAENDIG is stored as an empty string rather than left out.
            Assert.Equal("", TestDevice.Query(dir, "SELECT ZUSTAENDIG FROM NOTIZ WHERE INHALT = 'Hintertür benutzen'")[0]);
            Assert.StartsWith("== ActKehrung", host.Execute("menu Weiter"));

            // A new start lists only notes that are not acknowledged: the README's "Hund im Hof"
            // and the new one, but not "Leiter mitnehmen".
            host = new Host();
            host.Start(dir);
            var screen = TestDevice.Take(host, 0);
            Assert.Contains("Hund im Hof", screen);
            Assert.DoesNotContain("Leiter mitnehmen", screen);
            Assert.Contains("| Hintertür benutzen", screen);
        }

        [Fact]
        public void ANoteOfAPersonNotOnTheDeviceIsStoredWithItsPerson()
        {
            // the office's note for a person in charge whom the device's list lacks
            TestDevice.Execute(dir, "UPDATE NOTIZ SET ZUSTAENDIG = 'GES9' WHERE ID = 1");
            TestDevice.Take(host, 0);
            host.Execute("pick listView 0");
            host.Execute("menu Bearbeiten");
            host.Execute("type edInhalt Hund im Hof, bitte klopfen");
            host.Execute("tap btnSave");
            // Editing the text keeps GES9 in ZUSTAENDIG, even though the device's list of persons
            // lacks it.
            Assert.Equal("GES9 Hund im Hof, bitte klopfen", TestDevice.Query(dir, "SELECT ZUSTAENDIG || ' ' || INHALT FROM NOTIZ WHERE ID = 1")[0]);
        }
    }
}
