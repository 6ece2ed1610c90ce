/*
 * Each test builds its own data folder from the README with TestDevice.CreateFromReadme, starts a
 * Host on it and drives the app with text commands ("tap", "menu", "type", "pick", "back",
 * "dialog"), whose replies are the screen shown, beginning with "== " and the activity's name. The
 * tests check that screen text and then read the stored rows back with TestDevice.Query. The
 * Collection attribute puts them in one xUnit collection, so they never run in parallel with the
 * other tests of "Android data folder".
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace AlvaDor.Tests
{
    // Chimneys, fireplaces, measurements and inspections on the README's data folder,
    // object 1002 with its chimney R1 and gas fireplace F1 (fuel EG, coefficients for Siegert).
    [Collection("Android data folder")]
    public class ChimneyTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, and Dispose
        /// deletes it afterwards.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-chimney-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => TestDevice.Delete(dir);

        /// <summary>
        /// This is the shared start: fixture, host, appointment 1 taken, then a tap on the given
        /// button. It returns the host on the screen that the tap led to. CreateFromReadme must run
        /// before Start.
        /// </summary>
        private Host Open(string button)
        {
            TestDevice.CreateFromReadme(dir);
            var host = new Host();
            host.Start(dir);
            TestDevice.Take(host, 1);
            host.Execute("tap " + button);
            return host;
        }

        [Fact]
        public void AChimneyFromTheKesaCatalogueIsStored()
        {
            var host = Open("btnOaFang");
            Assert.StartsWith("== ActNeuerFang", host.Execute("menu Hinzufügen"));
            // "type" enters a prefix, and "pick ... 0" takes the first entry offered; the row
            // checked below shows which entries were chosen.
            host.Execute("type txKesaHersteller Sch");
            host.Execute("pick txKesaHersteller 0");
            host.Execute("type txKesaType Ab");
            host.Execute("pick txKesaType 0");
            // The height is typed with a decimal comma and is expected back as 9.5.
            host.Execute("type tvFanghoehe 9,5");
            Assert.StartsWith("== ActFang", host.Execute("menu Weiter"));
            // the CE mark of the catalogue's type is there (CEZEICHENVORH)
            Assert.Equal("SCH|Absolut|1|T400|9.5|J", TestDevice.Query(dir,
                "SELECT FABRIKAT || '|' || FANGTYPE || '|' || KESATYPID || '|' || TEMPERATURKLASSE || '|' || FANGHOEHE || '|' || CEZEICHENVORH FROM RAUCHFANG WHERE BEZEICHNUNG = 'R2'")[0]);
        }

        [Fact]
        public void AFireplaceFromTheKesaCatalogueAfterANewChimneyTakesTheCataloguesBoiler()
        {
            var host = Open("btnOaFang");
            host.Execute("menu Hinzufügen");
            host.Execute("type txKesaHersteller Sch");
            host.Execute("pick txKesaHersteller 0");
            host.Execute("type txKesaType Ab");
            host.Execute("pick txKesaType 0");
            host.Execute("menu Weiter");
            // Back leaves the chimney screen so that the fireplaces button can be tapped.
            host.Execute("back");
            host.Execute("tap btnOaFeuer");
            Assert.StartsWith("== ActNeuesFeuer", host.Execute("menu Hinzufügen"));
            host.Execute("type kesa_hersteller_actv Vai");
            host.Execute("pick kesa_hersteller_actv 0");
            host.Execute("type kesa_kesseltyp_actv eco");
            // Index 1 picks the second type offered for the prefix "eco", stored as W_TYPE "ecoTEC
            // pro". The new fireplace is expected under F2 and the new chimney under R2.
            host.Execute("pick kesa_kesseltyp_actv 1");
            Assert.StartsWith("== ActTabViewFeuer", host.Execute("menu Weiter"));
            Assert.Equal("VAI|ecoTEC pro", TestDevice.Query(dir, "SELECT KESSELHERSTELLER || '|' || W_TYPE FROM FEUERSTAETTE WHERE BEZEICHNUNG = 'F2'")[0]);
        }

        [Fact]
        public void AFireplaceEditedKeepsItsChimneyAndFuelCode()
        {
            var host = Open("btnOaFeuer");
            // The edit screen shows the fireplace's chimney as ">1: R1 | Einzelfang". Picking
            // entry 6 of the tab list then ends the edit, and row 30 must still hold R1 and fuel
            // EG.
            Assert.Contains(">1: R1 | Einzelfang", host.Execute("menu Bearbeiten"));
            host.Execute("pick tabRecyclerView 6");
            Assert.Equal("R1|EG", TestDevice.Query(dir, "SELECT RAUCHFANG || '|' || BRENNSTOFFTYP FROM FEUERSTAETTE WHERE ID = 30")[0]);
        }

        [Fact]
        public void BackInTheFireplacesTabsGoesToTheTabBeforeAndFromTheFirstLeaves()
        {
            var host = Open("btnOaFeuer");
            Assert.StartsWith("== ActTabViewFeuer \"Allgemeine Details\"", host.Execute("menu Bearbeiten"));
            // The order of the tabs is Allgemeine, Heizkessel, then Brenner. So back from Brenner
            // lands on Heizkessel, and back from the first tab leaves for ActFeuer.
            Assert.StartsWith("== ActTabViewFeuer \"Brenner Details\"", host.Execute("pick tabRecyclerView 2"));
            Assert.StartsWith("== ActTabViewFeuer \"Heizkessel Details\"", host.Execute("back"));
            Assert.StartsWith("== ActTabViewFeuer \"Allgemeine Details\"", host.Execute("back"));
            Assert.StartsWith("== ActFeuer", host.Execute("back"));
        }

        [Fact]
        public void AFireplaceRenamedIsStoredUnderItsNewDesignation()
        {
            var host = Open("btnOaFeuer");
            host.Execute("menu Bearbeiten");
            host.Execute("type feuerstelle_feuernr_edittext F2");
            host.Execute("pick tabRecyclerView 6");
            Assert.Equal("F2|R1", TestDevice.Query(dir, "SELECT BEZEICHNUNG || '|' || RAUCHFANG FROM FEUERSTAETTE WHERE ID = 30")[0]);
        }

        [Fact]
        public void AMeasurementWithTheDevicesValuesComputesTheLossAndCoReferredBesideTheLimits()
        {
            // what the Wöhler's QR code holds: text lines (a measuring cycle 20G16, then type number, G and value, or M, unit
            // number and value); the camera sees it as the newest picture in DIR/camera
            var qr = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 400, Height = 400 } }
                .Write("020G16\r041G120.0\r040G20.0\r050G4.0\r052G9.5\r079M00450\r036G3\r");
            // The camera folder is made before Open. The scanner takes the newest file in it, so
            // woehler.png is the one decoded.
            Directory.CreateDirectory(Path.Combine(dir, "camera"));
            using (var picture = SixLabors.ImageSharp.Image.LoadPixelData<SixLabors.ImageSharp.PixelFormats.Bgra32>(qr.Pixels, qr.Width, qr.Height))
                SixLabors.ImageSharp.ImageExtensions.SaveAsPng(picture, Path.Combine(dir, "camera", "woehler.png"));

            var host = Open("btnOaFeuer");
            // On the measurement screen, entry 0 of the device spinner selects the Wöhler device
            // that the next screen names. The dialog then reads the QR code.
            Assert.StartsWith("== ActTabViewMessung", host.Execute("menu Weiter"));
            host.Execute("pick messgeraet1_spinner 0");
            Assert.Contains("Messgerät (Wöhler A 550 A 550)", host.Execute("pick tabRecyclerView 1"));
            var screen = host.Execute("dialog Messgerät (QR-Code)");
            // The edit fields show the QR's 120.0 and 9.5 with two decimals and a decimal point.
            Assert.Contains("abgastemperatur_edittext EditText \"120.00\"", screen);
            Assert.Contains("cozwei_gehalt_edittext EditText \"9.50\"", screen);

            screen = host.Execute("pick tabRecyclerView 2");
            // The results tab uses a decimal comma. Only the start "52,94" of the referred CO
            // value is checked, so the digits after it can vary.
            Assert.Contains("co2max_value_textview TextView \"11,8%\"", screen);
            Assert.Contains("verlust_berechnet_value_textview TextView \"4,84%\"", screen);
            Assert.Contains("co_info_value_textview TextView \"52,94", screen);
            Assert.Contains("grenzwert_co_value_textview TextView \"80 ppm\"", screen);
            Assert.Contains("grenzwert_verlust_value_textview TextView \"10%\"", screen);
        }

        [Fact]
        public void AnInspectionClosedIsStoredAsDone()
        {
            TestDevice.CreateFromReadme(dir);
            var host = new Host();
            host.Start(dir);
            // Appointment 2 opens ActSonderarbeiten rather than the object screen used by Open, so
            // this test does its own start.
            Assert.StartsWith("== ActSonderarbeiten", TestDevice.Take(host, 2));
            host.Execute("pick listView 0");
            Assert.StartsWith("== ActUeberpruefung", host.Execute("menu Weiter"));
            host.Execute("type tvSachverst Ra");
            host.Execute("pick tvSachverst 0");
            // Entry 1 of the object-type spinner is expected to be stored in PARTEI 10 as
            // "Mehrparteienhaus".
            host.Execute("pick spUbObjekttyp 1");
            Assert.Contains("Unterschrift + PDF", host.Execute("menu Weiter"));
            // The second Weiter asks whether to save, and the dialog's OK stores the visit and
            // returns to the work list.
            Assert.Contains("Wollen Sie speichern?", host.Execute("menu Weiter"));
            Assert.StartsWith("== ActArbeitsliste", host.Execute("dialog OK"));
            // the appointment is done by the stored visit: its expert, the person present and the status; the party's object type
            Assert.Equal("2|Rauchfangkehrermeister Berger|Karl Maier|104", TestDevice.Query(dir,
                "SELECT E.TERMINTYP || '|' || E.ZTEXT || '|' || E.BEMERKUNG || '|' || E.STATUSID FROM TERMINERLEDIGT E JOIN TERMIN T ON T.ERLEDIGTID = E.ID WHERE T.ID = 3")[0]);
            Assert.Equal("Mehrparteienhaus", TestDevice.Query(dir, "SELECT OBJEKTTYP FROM PARTEI WHERE ID = 10")[0]);
        }
    }
}
