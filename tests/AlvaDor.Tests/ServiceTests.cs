/*
 * Drives the app through the Host with text commands such as menu, pick, type, tap, draw, dialog
 * and back. Each command returns the new screen, which the tests match by its "== Act…" first line
 * and its view lines; the tests also read the resulting rows from the device database. Every test
 * begins with Kehrung, which builds the README's data folder, starts the host and opens one visit.
 * Amounts appear in German form, with a comma for decimals and a dot for thousands.
 */
using System;
using System.IO;
using AndroidHost;
using MeldaVex.GZip;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace AlvaDor.Tests
{
    // Services, the order's prices, the signature and closing a visit, the SEPA mandate on the
    // README's data folder: each from the Kehrung of object 1002 (the work list's second row).
    [Collection("Android data folder")]
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Only the path is set here; CreateFromReadme creates the folder inside Kehrung, and
        /// Dispose removes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-service-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => TestDevice.Delete(dir);

        private Host Kehrung()
        {
            TestDevice.CreateFromReadme(dir);
            var host = new Host();
            host.Start(dir);
            Assert.StartsWith("== ActKehrung", TestDevice.Take(host, 1));
            return host;
        }

        /// <summary>
        /// Returns the first value of the query's result.
        /// </summary>
        private object Query(string sql) => TestDevice.Query(dir, sql)[0];

        [Fact]
        public void AServiceAddedInTheKehrungIsStored()
        {
            var host = Kehrung();
            Assert.StartsWith("== ActTarifauswahl", host.Execute("menu Hinzufügen"));
            host.Execute("pick listView 0");
            Assert.StartsWith("== ActEditLeistung", host.Execute("pick listView 0"));
            host.Execute("type tvStk 2");
            Assert.Contains("0: 2x | Fang kehren", host.Execute("menu Weiter"));
            // A stored count of 2 shows that the typed amount reached the database, not only the
            // list on screen.
            Assert.Equal(2L, Convert.ToInt64(Query("SELECT STK FROM LEISTUNG WHERE OBJEKT = '1002' AND KBID <> 40 AND TARIF = 'K01'")));
        }

        [Fact]
        public void APriceLineFromTheTariffCatalogueIsStoredInTheOrderWhenItsAppointmentIsClosed()
        {
            var host = Kehrung();
            host.Execute("tap btnOaTermine");
            host.Execute("pick listView 2");
            Assert.StartsWith("== ActPreise", host.Execute("menu Weiter"));
            host.Execute("menu Hinzufügen");
            host.Execute("tap btnTarif");
            host.Execute("pick listView 0");
            // Picking the tariff fills in its catalogue price per piece.
            Assert.Contains("tvPreis EditText \"€ 28,40\"", host.Execute("pick listView 0"));
            // Typing the count recalculates the sum at once: 2 × 28,40 = 56,80.
            Assert.Contains("tvSumme TextView \"€ 56,80\"", host.Execute("type tvStk 2"));
            var prices = host.Execute("menu Weiter");
            Assert.Contains("1: 2 | Fang kehren | € 56,80", prices);
            // The net of 82,30 is the new 56,80 plus 25,50 from the order's other lines; the gross
            // of 98,76 is 82,30 × 1.2.
            Assert.Contains("txNetto TextView \"€ 82,30\"", prices);
            Assert.Contains("txBrutto TextView \"€ 98,76\"", prices);
            host.Execute("menu Weiter");
            host.Execute("menu Weiter");
            Assert.StartsWith("== ActArbeitsliste", host.Execute("dialog OK"));
            // The order line stores the unit price, 28,40, not the line's sum.
            Assert.Equal(28.4m, Convert.ToDecimal(Query("SELECT HLPREIS FROM ARBEIT WHERE AUFTRAGID = 80 AND STK = 2 AND TARIF = 'K01'")));
            // Closing the appointment links the order to the done-appointment row of type 5.
            Assert.Equal(Query("SELECT ID FROM TERMINERLEDIGT WHERE TERMINTYP = 5"), Query("SELECT ERLEDIGTID FROM AUFTRAG WHERE ID = 80"));
        }

        [Fact]
        public void APriceOfAThousandOrMoreTypedWithItsThousandsSeparatorIsTaken()
        {
            var host = Kehrung();
            host.Execute("tap btnOaTermine");
            host.Execute("pick listView 2");
            host.Execute("menu Weiter");
            host.Execute("menu Hinzufügen");
            host.Execute("tap btnTarif");
            host.Execute("pick listView 0");
            host.Execute("pick listView 0");
            // Typing the value with its thousands dot gives a sum of the same value for one piece,
            // which shows the dot was read as grouping and not as a decimal point.
            Assert.Contains("tvSumme TextView \"€ 1.250,50\"", host.Execute("type tvPreis 1.250,50"));
            Assert.Contains("1: 1 | Fang kehren | € 1.250,50", host.Execute("menu Weiter"));
        }

        [Fact]
        public void ClosingAKehrungWithADrawnSignatureWritesTheDoneAppointmentWithThePictureTheWorkStatusAndTheOrder()
        {
            var host = Kehrung();
            Assert.StartsWith("== ActUnterschrift", host.Execute("menu Weiter"));
            // The pad draws a stroke through these three points; the pixel check below samples the
            // middle one.
            host.Execute("draw SignaturePadView#1 100,100 300,200 500,150");
            host.Execute("menu Weiter");
            Assert.StartsWith("== ActArbeitsliste", host.Execute("dialog OK"));

            // The row with id 70 already exists in the data folder, so excluding it finds the
            // visit just closed.
            var erledigt = Query("SELECT ID FROM TERMINERLEDIGT WHERE TERMINTYP = 1 AND ID <> 70");
            var picture = ClassSignature.GetBitmapFromData((byte[])Query($"SELECT UNTERSCHRIFT FROM TERMINERLEDIGT WHERE ID = {erledigt}"),
                Convert.ToDateTime(Query($"SELECT DATUM FROM TERMINERLEDIGT WHERE ID = {erledigt}")));
            using var image = Image.Load<Rgba32>(picture.ToArray());
            // The signature is decoded from its stored blob together with the visit's date and
            // comes out at 1080 × 1920.
            Assert.Equal((1080, 1920), (image.Width, image.Height));
            Assert.Equal(new Rgba32(0, 0, 255), image[300, 200]);
            // Closing the visit rewrites the object's work status, which no longer holds its
            // starting value.
            Assert.NotEqual("222222222222", Query("SELECT ARBEITSSTATUS FROM OBJEKT WHERE NUMMER = '1002'"));
            Assert.Equal("1002", Query($"SELECT OBJEKT FROM AUFTRAG WHERE ERLEDIGTID = {erledigt}"));
            // the closed visit is closed: back leads to the list it was taken from
            Assert.StartsWith("== ActArbeitsliste", host.Execute("back"));
        }

        [Fact]
        public void ASepaMandateIsStoredWithTheEnteredIbanAndAWrongIbanIsRefused()
        {
            var host = Kehrung();
            Assert.StartsWith("== ActBankeinzug", host.Execute("tap btnOdZahlungsart"));
            // This IBAN differs from the accepted one below only in its last digit; it is refused
            // at the closing dialog, and no mandate row is written.
            host.Execute("type tvIban AT61 1904 3002 3457 3202");
            host.Execute("type tvBic OPSKATWW");
            host.Execute("menu Weiter");
            host.Execute("menu Weiter");
            Assert.Contains("-- toast \"Fehler: IBAN ist nicht korrekt!\"", host.Execute("dialog OK"));
            Assert.Empty(TestDevice.Query(dir, "SELECT ID FROM SEPAMANDAT"));

            // Back returns to the mandate form; only the IBAN is typed again, so the BIC entered
            // before is kept.
            Assert.StartsWith("== ActBankeinzug", host.Execute("back"));
            host.Execute("type tvIban AT61 1904 3002 3457 3201");
            host.Execute("menu Weiter");
            host.Execute("menu Weiter");
            Assert.StartsWith("== ActArbeitsliste", host.Execute("dialog OK"));
            // The IBAN is stored without the spaces it was typed with.
            Assert.Equal("AT611904300234573201", Query("SELECT IBAN FROM SEPAMANDAT"));
            // The customer of object 1002 now refers to the new mandate.
            Assert.Equal(Query("SELECT ID FROM SEPAMANDAT"), Query("SELECT MANDATID FROM KUNDE WHERE NUMMER = '1002'"));
        }
    }
}
