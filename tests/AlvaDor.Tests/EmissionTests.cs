/*
 * Builds Feuerstätte and measurement records and checks their computed flue-gas values and their
 * CO and loss limits against hand-worked numbers. Kessel wires up the coefficient lookup. Messung
 * fixes the temperatures at 180 and 20 °C, so its loss figures use a difference of 160 K. Floats
 * are compared exactly or to a few decimals, so any change in rounding or unit conversion fails
 * here.
 */
using System.Globalization;
using MeldaVex.DBConnection;
using QuaneNo.Records.Anlage.CalcHandler;
using QuaneNo.Records.Anlage.EntityEnhanced;
using QuaneNo.Records.Anlage.MessungHandler;
using QuaneNo.Records.Anlage.TableEnhanced;
using ValreVio;
using Xunit;

namespace AlvaDor.Tests
{
    // Flue-gas measurements as the measurement screen joins them: the Feuerstätte (RecordKessel) carries the table of
    // TableFactoryAnlage with the database's DbInfo, its fuel coefficients come from BrennstoffKoeffizientenLoader through
    // the record's external-object request, its GrenzValue is FactoryLand's handler for DbInfo.Land, and the
    // measurement (RecordMessung, owned by the Feuerstätte) computes its values in EmissionCalcHandler.
    public class EmissionTests
    {
        // coefficients as the office keeps them in Brennstoff.Koeffizienten (in the devices' culture, de-AT)
        private static readonly BrennstoffKoeffizientenLoader Brennstoffe = Load(
            ("SH", "TYP=1\nFORMEL=M7510-1\nK1=600004\nCO2MAX=20,3\nO2BEZUG=13\nA2=0,65\nB=0,008"),
            ("KK", "TYP=1\nFORMEL=M7510-1\nK1=600001\nCO2MAX=19,5\nO2BEZUG=13\nA2=0,68\nB=0,007"),
            ("PL", "TYP=1\nFORMEL=M7510-1\nK1=600005\nCO2MAX=20,3\nO2BEZUG=13\nA2=0,65\nB=0,008"),
            ("EG", "TYP=3\nFORMEL=SIEGERT\nCO2MAX=11,8\nO2BEZUG=3\nF=0,46"));

        /// <summary>
        /// Turns each (Kennung, Koeffizienten) pair into an EBrennstoff row of a RecordList, the
        /// form in which the loader takes the fuel table.
        /// </summary>
        private static BrennstoffKoeffizientenLoader Load(params (string kennung, string koeffizienten)[] brennstoffe)
        {
            var list = new RecordList<EBrennstoff>();
            foreach (var (kennung, koeffizienten) in brennstoffe)
                list.Add(new EBrennstoff { Kennung = kennung, Koeffizienten = koeffizienten });
            return new BrennstoffKoeffizientenLoader(list);
        }

        /// <summary>
        /// Between tests, the federal state varies only through DbInfo's third argument. Art,
        /// Beschickung, power, building year, fuel, hot water, heating and FAV are the inputs the
        /// limit cases below vary.
        /// </summary>
        private static RecordKessel Kessel(int land, string art, string beschickung, float kw, short baujahr,
            string brennstoff = "SH", string warmwasser = "N", string heizung = "J", string fav = "N")
        {
            var kessel = new RecordKessel
            {
                Table = TableFactoryAnlage.GetTableFeuerstaette(new DbInfo(22205, true, land)),
                Brennstoffart = art, Beschickungsart = beschickung, Nennleistung_max = kw, W_baujahr = baujahr,
                Brennstofftyp = brennstoff, Warmwasser = warmwasser, Heizung = heizung, Fav = fav
            };
            // The record asks for its coefficients through this event. The handler reads
            // kessel.Brennstofftyp when it is asked, not when it is wired, and leaves every other
            // name unanswered.
            kessel.OnGetExternalObject += (sender, e) =>
            {
                if (e.Name == "Koeffizienten")
                    e.Value = Brennstoffe.GetKoeffizienten(kessel.Brennstofftyp);
            };
            return kessel;
        }

        /// <summary>
        /// O2 and CO2 are nullable, so a test can give one of them and let the calculation derive
        /// the other. b05 selects how the device's CO value is to be read.
        /// </summary>
        private static RecordMessung Messung(RecordKessel kessel, float? o2, float? co2, float co, string b05 = null)
        {
            return new RecordMessung
            {
                OwnerRecord = kessel, Em_o2 = o2, Em_co2 = co2, Em_co = co, B05 = b05,
                Em_abgastemp = 180, Em_heizraumtemp = 20
            };
        }

        [Fact]
        public void HandFedWoodBoilerIsJudgedByTheLimitsOfTheDatabasesFederalState()
        {
            // 5000 ppm CO at 9 % O2 are 4166.7 mg/m³ at the reference 13 % O2; loss (180-20)*(0.65/(21-9)+0.008)
            string Urteil(int land, short baujahr)
            {
                var kessel = Kessel(land, "F", "H", 20, baujahr);
                // 5000 ppm CO times 1.25 is 6250 mg/m³. Referred from 9 % to 13 % O2: 6250 · (21 −
                // 13) / (21 − 9) = 4166.7.
                var werte = Messung(kessel, 9, null, 5000).CalcValue;
                var grenze = kessel.GrenzValue;
                Assert.Equal(4166.7f, werte.COBezMg);
                Assert.Equal(9.9467, werte.Verlust.Value, 3);
                // Puts the limits and verdicts into one string per case. A value equal to its
                // limit counts as ok.
                return $"CO {grenze.CoMg} {(werte.COBezMg <= grenze.CoMg ? "ok" : "zu hoch")}, Verlust {grenze.Verlust} {(werte.Verlust <= grenze.Verlust ? "ok" : "zu hoch")}";
            }

            // Only land 1 with building year 2010 gets the CO limit 5000, so 4166.7 passes there.
            // The other cases get 3500 and fail on CO, while the loss of 9.95 stays under 20 in
            // all four.
            Assert.Equal("CO 5000 ok, Verlust 20 ok", Urteil(1, 2010));      // Niederösterreich, built before 2014
            Assert.Equal("CO 3500 zu hoch, Verlust 20 ok", Urteil(7, 2010)); // Steiermark
            Assert.Equal("CO 3500 zu hoch, Verlust 20 ok", Urteil(1, 2016)); // Niederösterreich, built 2014 or later
            Assert.Equal("CO 3500 zu hoch, Verlust 20 ok", Urteil(7, 2016));
        }

        [Fact]
        public void OxygenFollowsFromCo2WhenOnlyCo2IsMeasured()
        {
            // With O2 null, O2 comes from CO2 and the CO2MAX of 20,3 for fuel SH: 21 · (1 − 11.6 /
            // 20.3) = 9.0. Both 21 / (21 − 9) and 20.3 / 11.6 give the asserted lambda of 1.75.
            var werte = Messung(Kessel(1, "F", "H", 20, 2010), null, 11.6f, 5000).CalcValue;

            Assert.Equal(9.0, werte.O2Gemessen.Value, 3);
            Assert.Equal(4166.7f, werte.COBezMg);
            Assert.Equal(1.75, werte.Lambda.Value, 3);
        }

        [Theory]
        [InlineData(null, 3333.33)] // CO diluted as measured: referred to 13 % O2
        [InlineData("B", 5000.0)]   // the device already gives CO at the reference O2
        [InlineData("U", 1904.76)]  // the device gives undiluted CO
        public void CoReferredToTheReferenceOxygenByTheDevicesKindOfValue(string b05, double coBezogen)
        {
            // 5000 ppm at 9 % O2. Read as measured, it is scaled by 8/12 to 3333.33. With B it
            // stays at 5000. With U the asserted 1904.76 equals 5000 · 8 / 21.
            Assert.Equal(coBezogen, Messung(Kessel(1, "F", "H", 20, 2010), 9, null, 5000, b05).CalcValue.COBez.Value, 2);
        }

        [Fact]
        public void ReferredCoEnteredInMgGivesTheMeasuredCo()
        {
            var messung = Messung(Kessel(1, "F", "H", 20, 2010), 9, null, 0);

            // Setting the referred mg/m³ value runs the conversion backwards into Em_co: 2500 · 12
            // / 8 = 3750 mg/m³, and 3750 / 1.25 = 3000 ppm.
            messung.CalcValue.COBezMg = 2500;

            Assert.Equal(3000f, messung.Em_co.Value, 2);
        }

        [Fact]
        public void GasLossBySiegert()
        {
            // Fuel EG has TYP 3, FORMEL SIEGERT and F 0,46. The loss is F times the 160 K
            // difference divided by CO2: 160 · 0.46 / 9.2 = 8.0.
            var werte = Messung(Kessel(1, "G", null, 20, 2010, "EG"), null, 9.2f, 40).CalcValue;

            Assert.Equal(160 * 0.46 / 9.2, werte.Verlust.Value, 3);
        }

        [Fact]
        public void ZivProtocolOfTheDeviceGivesTheMeasuredValues()
        {
            // MRU's app sends the ZIV protocol; here with flue and air temperature interchanged and CO in mg/m³
            var messung = new RecordMessung { OwnerRecord = Kessel(1, "F", "H", 20, 2010) };
            // MruDatenMessungen fills the measurement it is given. FillData parses the XML and
            // reports whether it took it; ValuesToEmission then puts the values into the record.
            var daten = new MruDatenMessungen(messung);

            Assert.True(daten.FillData(@"<Measurement><O2 Unit=""UNIT_VOL_PERCENT"">9.0</O2>
                <CO_Dil Unit=""UNIT_MG_M3"" Error=""ERR_NONE"">6250</CO_Dil><T_Flue Unit=""UNIT_DEG_C"">20.0</T_Flue>
                <T_Air Unit=""UNIT_DEG_C"">180.0</T_Air><P_Draft Unit=""UNIT_HPA"">0.12</P_Draft><Efficiency>90.5</Efficiency><NO_Norm>40</NO_Norm>
                <TransmissionState>STATE_OK</TransmissionState></Measurement>"));
            daten.ValuesToEmission();

            // Traced: 6250 mg/m³ / 1.25 = 5000 ppm CO. The interchanged temperatures end up as
            // Abgas 180 and Luft 20. 0.12 hPa is 12 Pa. The loss is 100 − 90.5 = 9.5. CO2 is 20.3
            // · (21 − 9) / 21 = 11.6.
            Assert.Equal("O2 9 CO 5000 ppm, Abgas 180 Luft 20, Zug 12 Pa, Verlust 9.5, CO2 11.6", string.Format(CultureInfo.InvariantCulture,
                "O2 {0:0.##} CO {1:0.##} ppm, Abgas {2:0.##} Luft {3:0.##}, Zug {4:0.##} Pa, Verlust {5:0.##}, CO2 {6:0.##}",
                messung.Em_o2, messung.Em_co, messung.Em_abgastemp, messung.Em_heizraumtemp, messung.Em_druck, messung.Verlust, messung.Em_co2));
            // NO without a unit is taken as it is, though CO was measured
            Assert.Equal(40f, messung.Em_nounverd);
            // With TransmissionState STATE_PENDING and no values, FillData returns false.
            Assert.False(new MruDatenMessungen(messung).FillData("<Measurement><TransmissionState>STATE_PENDING</TransmissionState></Measurement>"));
        }

        [Theory]
        // Niederösterreich
        [InlineData(1, "F", "A", 20, 2016, "SH", "N", "J", "N", 1500f, 19f)]
        [InlineData(1, "G", null, 20, 2016, "EG", "N", "J", "N", 100f, 10f)]
        [InlineData(1, "F", "A", 20, 2010, "SH", "N", "J", "N", 2500f, 19f)]
        [InlineData(1, "F", "H", 20, 2010, "KK", "N", "J", "N", 6000f, 20f)]
        [InlineData(1, "G", null, 20, 2010, "EG", "N", "J", "N", 200f, 14f)]
        [InlineData(1, "F", "A", 20, 2010, "SH", "N", "J", "J", 800f, 19f)] // Feuerungsanlagen-Verordnung (FAV)
        // Steiermark
        [InlineData(7, "F", "A", 20, 2010, "SH", "N", "J", "N", 1500f, 19f)]
        [InlineData(7, "F", "A", 80, 2010, "SH", "N", "J", "N", 800f, 19f)]
        [InlineData(7, "F", "H", 80, 2010, "SH", "N", "J", "N", 800f, 19f)]
        [InlineData(7, "G", null, 20, 2010, "EG", "J", "N", "N", 200f, 14f)]
        [InlineData(7, "G", null, 20, 2010, "EG", "J", "J", "N", 100f, 10f)]
        // Oberösterreich
        [InlineData(2, "F", "H", 20, 2010, "SH", "N", "J", "N", 3500f, 20f)]
        [InlineData(2, "F", "A", 20, 2010, "KK", "N", "J", "N", 1500f, 19f)]
        [InlineData(2, "F", "A", 200, 2010, "KK", "N", "J", "N", 800f, 19f)]
        [InlineData(2, "F", "H", 500, 2010, "KK", "N", "J", "N", 250f, 19f)]
        [InlineData(2, "F", "A", 100, 2010, "PL", "N", "J", "N", 1000f, 19f)]
        [InlineData(2, "F", "H", 500, 2010, "PL", "N", "J", "N", 250f, 19f)]
        [InlineData(2, "G", null, 1200, 2010, "EG", "N", "J", "N", 80f, 10f)]
        [InlineData(2, "Ö", null, 20, 2010, "EG", "J", "N", "N", 200f, 10f)]
        // Burgenland
        [InlineData(6, "F", "A", 20, 2010, "SH", "N", "J", "N", 1800f, 19f)]
        [InlineData(6, "F", "H", 20, 2010, "KK", "N", "J", "N", 3500f, 20f)]
        [InlineData(6, "G", null, 30, 2010, "EG", "J", "J", "N", 200f, 14f)]
        [InlineData(6, "Ö", null, 30, 2010, "EG", "N", "J", "N", 100f, 10f)]
        // Salzburg (3) and Tirol (10)
        [InlineData(3, "F", "A", 20, 2010, "SH", "N", "J", "N", 1500f, 19f)]
        [InlineData(10, "F", "H", 20, 2010, "KK", "N", "J", "N", 4500f, 20f)]
        [InlineData(3, "F", "H", 150, 2010, "SH", "N", "J", "N", 3500f, 19f)]
        [InlineData(3, "G", null, 20, 2010, "EG", "N", "J", "N", 100f, 10f)]
        // other federal states: only the FAV limits
        [InlineData(4, "F", "H", 20, 2010, "SH", "N", "J", "N", null, null)]
        [InlineData(4, "F", "H", 400, 2010, "SH", "N", "J", "J", 250f, 19f)]
        [InlineData(4, "Ö", null, 1200, 2010, "EG", "N", "J", "J", 80f, 10f)]
        public void CoAndLossLimitsOfEachFederalState(int land, string art, string beschickung, int kw, int baujahr,
            string brennstoff, string warmwasser, string heizung, string fav, float? co, float? verlust)
        {
            // Only GrenzValue is read, so no measurement is needed. The short cast is there
            // because InlineData supplies an int.
            var grenze = Kessel(land, art, beschickung, kw, (short)baujahr, brennstoff, warmwasser, heizung, fav).GrenzValue;

            // Comparing the limits as one tuple shows both in a single failure. A (null, null)
            // pair means the handler has no limit for that case.
            Assert.Equal((co, verlust), (grenze.CoMg, grenze.Verlust));
        }
    }
}
