using System;
using System.Globalization;
using System.IO;
using System.Linq;
using AlvaDor.Engine;
using AlvaDor.Engine.Preisberechnung;
using LorleVel;
using MDPlattformAdapter;
using MeldaVex.DBLoader;
using QuaneNo.Records;
using JALVORO.Controller;
using Xunit;

namespace AlvaDor.Tests
{
    // The price calculation as the Kehrung uses it: DataPreisberechnung, made by the controller's data provider on the
    // device's platform adapter (PlattformAdapterAndroid over the SQLite database in the data folder), computes an
    // object's prices and monthly amounts (Calculate) and writes the order (SchreibeAuftrag) with its lines.
    [Collection("Android data folder")]
    public class PriceTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder and so its own database; Dispose removes it with
        /// everything in it.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-price-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly PlattformAdapterAndroid adapter;

        /// <summary>
        /// Of the four K1 prices only row 2 fits an object of 2025 in price class 1. Row 1 is
        /// older, row 3 is class 2, and row 4 starts in 2999. The expected 20, 3 and 5 are that
        /// row's main, floor and object amounts.
        /// </summary>
        public PriceTests()
        {
            // the device's database from the shipped schema; the rows the calculation reads: the device's order numbers
            // and cash account, the text of the object fee, tariff K1 with its prices, the account's VAT
            adapter = TestDevice.Start(dir, @"
                UPDATE ANWENDER SET NR=3, AUFTRAGLFDNR=7, KASSAKONTO=153;
                INSERT INTO OPTIONS (ID, NAME, WERT) VALUES (3, 'BEZOBJEKTGEB', 'Objektgebühr');
                INSERT INTO KONTONAME (ID, NUMMER, BEZEICHNUNG, UST_PROZ) VALUES (150, '4000', 'Erlöse 20 %', 20);
                INSERT INTO TARIF (ID, TARIFNR, NAME, EINHEITHL, KONTONAME) VALUES (11, 'K1', 'Fang kehren', 'Stk', 150);
                INSERT INTO TARIFPREIS (ID, TARIF, PREISKLASSE, DATUM, HAUPTBETRAG, NEBENBETRAG, OBJEKTBETRAG, GRUNDGESCHOSSE, TARIFTYP) VALUES
                    (1, 'K1', 1, '2020-01-01', 18, 2.5, 4, 2, 0), (2, 'K1', 1, '2024-01-01', 20, 3, 5, 2, 0), (3, 'K1', 2, '2024-01-01', 30, 4, 6, 2, 0),
                    (4, 'K1', 1, '2999-01-01', 99, 9, 9, 2, 0);");
        }

        public void Dispose() => Directory.Delete(dir, true);

        private object Sql(string sql) => TestDevice.Query(dir, sql).Single();

        // Fang K1 swept twice in March, 4 floors (2 above the tariff's 2), 10 % surcharge; the object in price class 1
        private (DbController, DataPreisberechnung) Kehrung()
        {
            var ctrl = new ControllerMobile(adapter, null);
            var preise = (DataPreisberechnung)ctrl.DataProvider.GetDataModul("DataPreisberechnung");
            var leistung = new RecordLeistung(3) { Tarif = "K1", Stk = 2, Gm = 4, Zuschlag = 10, Bezeichnung = "Fang Küche" };
            // The T in the third of the twelve places marks March, the month Calculate is given
            // below and the order's months 3-3.
            leistung.ChangeKehrString("FFTFFFFFFFFF");
            preise.Calculate(new RecordObjekt { Objekt = "1001", Kunde = "K7", Jahr = 2025, Preisklasse = 1, Firma = 1 }, new[] { leistung }, 3, false);
            return (ctrl, preise);
        }

        /// <summary>
        /// SchreibeAuftrag and its commit run in one transaction, and &amp;&amp; skips the commit
        /// when the write returns false. 77 comes back as TERMINID and "B-12" as BELEGNR.
        /// </summary>
        private static bool Schreibe(DbController ctrl, DataPreisberechnung preise, double? bezahlt, double rabatt)
        {
            using var conn = ctrl.DbConnection.OpenDataConnection();
            using var trans = conn.GetDataTransaction(false);
            return preise.SchreibeAuftrag(trans, 77, 88, "B-12", bezahlt, rabatt) && trans.Commit();
        }

        /// <summary>
        /// Recomputes each stored line from its fields. A NULL floor price, floor count or
        /// surcharge counts as 0, so the object fee line is HLPREIS × STK. Fang Küche: (20 + 3 × 2)
        /// × 1.10 × 2 = 57.20.
        /// </summary>
        private string Arbeiten() => (string)Sql(@"SELECT GROUP_CONCAT(BEZEICHNUNG || ' ' || printf('%.2f',
                (HLPREIS + IFNULL(NLPREIS, 0) * IFNULL(GM, 0)) * (1 + IFNULL(ZUSCHLAG, 0) / 100.0) * STK), ', ') FROM ARBEIT WHERE AUFTRAGID=(SELECT ID FROM AUFTRAG)");

        [Fact]
        public void SchreibeAuftragWritesTheOrderWithThePricesOfTheTariff()
        {
            var (ctrl, preise) = Kehrung();

            // (20 + 2 floors × 3) × 1.10 × 2 = 57.20 and the object fee 5.00, both with 20 % VAT
            Assert.Equal((62.2, 74.64), (Math.Round(preise.Netto, 2), preise.Brutto));
            // Invariant culture keeps the point as the decimal sign on any machine. 20 % of 62.20
            // is 12.44, and 62.20 + 12.44 = 74.64.
            Assert.Equal("Netto 62.20, Ust 12.44, Brutto 74.64", string.Join(", ", preise.Summen.Select(s => s.Bezeichnung + " " + s.Mar.ToString("0.00", CultureInfo.InvariantCulture))));
            // No cash payment and no discount, so no rebate line is written.
            Assert.True(Schreibe(ctrl, preise, null, 0));

            Assert.Equal("Fang Küche 57.20, Objektgebühr 5.00", Arbeiten());
            // The order number carries 25 of the year 2025, the device's NR 3 and its order
            // counter after the write, 8. KASSAKONTO comes from ANWENDER.
            Assert.Equal("25/3-8 B-12 77 3-3 2 153", Sql("SELECT AUFTRAGSNR || ' ' || BELEGNR || ' ' || TERMINID || ' ' || VONMONAT || '-' || BISMONAT || ' ' || ISBRUTTO || ' ' || KASSAKONTO FROM AUFTRAG"));
            // The write raises the device's counter from 7 to 8. In CHANGES the order is logged
            // once (86), then each of its two lines (87).
            Assert.Equal(8L, Sql("SELECT AUFTRAGLFDNR FROM ANWENDER"));
            // the order and its lines go to the office in the change log
            Assert.Equal("86 87 87", Sql("SELECT GROUP_CONCAT(TABID, ' ') FROM (SELECT TABID FROM CHANGES WHERE TABID IN (86, 87) ORDER BY ID)"));
        }

        [Fact]
        public void CashPaymentWithADiscountAddsARebateLine()
        {
            var (ctrl, preise) = Kehrung();

            // 4.64 off the gross 74.64 leaves the 70.00 paid. At 20 % VAT that is 3.87 net (4.64 /
            // 1.20), the rebate line's amount.
            Assert.True(Schreibe(ctrl, preise, 70.0, 4.64));

            // the rebate is the gross amount off: 74.64 - 4.64 = 70.00 paid in cash
            Assert.Equal("Fang Küche 57.20, Objektgebühr 5.00, Rabatt -3.87", Arbeiten());
            // Brutto reads 70.00 after the write, so the discount changes the calculation's own
            // total as well as the stored order.
            Assert.Equal((70.0, "3 70.0"), (preise.Brutto, Sql("SELECT ISBRUTTO || ' ' || BEZAHLT FROM AUFTRAG")));
        }

        [Fact]
        public void ServicesWithBuildingSurcharges2And12EachCountTheObjectFee()
        {
            var ctrl = new ControllerMobile(adapter, null);
            var preise = (DataPreisberechnung)ctrl.DataProvider.GetDataModul("DataPreisberechnung");
            // Two services alike but for the building surcharge, each at the tariff's 2 floors so
            // no floor price. Each surcharge is charged its own object fee: 2 × 5.00.
            var leistungen = new[] { 12f, 2f }.Select(geb => new RecordLeistung(3) { Tarif = "K1", Stk = 1, Gm = 2, Gebzuschlag = geb, Bezeichnung = "Fang " + geb }).ToArray();
            foreach (var leistung in leistungen)
                leistung.ChangeKehrString("FFTFFFFFFFFF");
            preise.Calculate(new RecordObjekt { Objekt = "1001", Kunde = "K7", Jahr = 2025, Preisklasse = 1, Firma = 1 }, leistungen, 3, false);
            Assert.True(Schreibe(ctrl, preise, null, 0));

            // the object fee of 5.00 once for each building surcharge in March
            Assert.EndsWith("Objektgebühr 10.00", Arbeiten());
        }
    }
}
