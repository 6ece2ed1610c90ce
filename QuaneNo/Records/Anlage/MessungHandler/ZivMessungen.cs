/*
 * Turns an XML measurement stream from a device into the fields of a RecordMessung. FillData
 * URL-decodes the stream and parses it. It turns each XML element into a MessdatenDataField
 * carrying its name, text value, Unit and Error, and appends it to Messdaten; it reports false
 * while the stream's TransmissionState is pending or failed. ValuesToEmission then clears the
 * measurement, maps each error-free field by name onto Messung and CalcValue, and finishes with
 * SwapTemps and CalcCo2OrO2. A static constructor builds two shared lookup tables, MessEinheiten
 * and Messtypen, once per process.
 */
using BraneRa;
using static BraneRa.DalnoNor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using LorleVel;
using QuaneNo.Records.Anlage.CalcHandler;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler
{
    public abstract class ZivMessungen : DatenMessungen
    {
        /// <summary>
        /// Unit table filled once in the static constructor; each entry pairs a number with a
        /// device unit code, which can be empty, and a display text.
        /// </summary>
        public static readonly List<Messeinheit> MessEinheiten;

        /// <summary>
        /// Measurement type table filled once in the static constructor; the same name can appear
        /// in several entries with different numbers or units.
        /// </summary>
        public static readonly List<Messtyp> Messtypen;

        protected ZivMessungen(RecordMessung messung) : base(messung)
        {
        }

        /// <summary>
        /// Maps a device unit code to the small code used by SetCo, SetNox and the others: 0 for
        /// UNIT_PPM, 1 for UNIT_MG_M3, 2 for UNIT_MG_KWH and -1 for anything else, including null.
        /// These codes are not the numbers in MessEinheiten, where UNIT_PPM is 4.
        /// </summary>
        private int GetEinheit(string stringEinheit)
        {
            int einheit = 0;
            if ("UNIT_PPM".Equals(stringEinheit))
            {
                einheit = 0;
            }
            else if ("UNIT_MG_M3".Equals(stringEinheit))
            {
                einheit = 1;
            }
            else if ("UNIT_MG_KWH".Equals(stringEinheit))
            {
                einheit = 2;
            }
            else
            {
                einheit = -1;
            }
            return einheit;
        }

        /// <summary>
        /// EN/Protokoll Brennstoffbezeichnung
        /// </summary>
        public static string SelectBrennstoff(IKessel kessel)
        {

            // A missing boiler gives FUEL_OTHER. Otherwise Brennstoffart picks the group, and
            // Brennstofftyp is upper-cased so that "pl" matches "PL". A boiler that is given must
            // therefore have a non-null Brennstofftyp.
            if (kessel == null)
            {
                return "FUEL_OTHER";
            }
            // For solid fuel, PL and HS map to pellets and KK to hard coal; every other type,
            // including SH and F, maps to wood.
            if ("F".Equals(kessel.Brennstoffart))
            {
                string brennstoffTyp = kessel.Brennstofftyp.ToUpper();

                switch (brennstoffTyp)
                {
                    case "PL":
                        return "FUEL_PELLETS";
                    case "HS":
                        return "FUEL_PELLETS";
                    case "KK":
                        return "FUEL_HARD_COAL";
                    case "SH":
                        return "FUEL_WOOD";
                    case "F":
                        return "FUEL_WOOD";
                    default: return "FUEL_WOOD";
                }
            }
            // For oil, every Brennstofftyp, listed or not, gives FUEL_LIGHT_OIL.
            if ("Ö".Equals(kessel.Brennstoffart))
            {
                string brennstoffTyp = kessel.Brennstofftyp.ToUpper();

                switch (brennstoffTyp)
                {
                    case "OH":
                        return "FUEL_LIGHT_OIL";
                    case "ÖL":
                        return "FUEL_LIGHT_OIL";
                    case "HL":
                        return "FUEL_LIGHT_OIL";
                    default: return "FUEL_LIGHT_OIL";

                }
            }
            // For gas, BG gives butane and EG natural gas; FL, G and every unlisted type give
            // FUEL_LEAN_COAL.
            if ("G".Equals(kessel.Brennstoffart))
            {
                string brennstoffTyp = kessel.Brennstofftyp.ToUpper();

                switch (brennstoffTyp)
                {
                    case "FL":
                        return "FUEL_LEAN_COAL";
                    case "BG":
                        return "FUEL_BUTANE";
                    case "EG":
                        return "FUEL_NAT_GAS";
                    case "G":
                        return "FUEL_LEAN_COAL";
                    default: return "FUEL_LEAN_COAL";
                }
            }
            // Any other Brennstoffart is decided by type alone: EK gives briquettes and everything
            // else gives FUEL_OTHER.
            switch (kessel.Brennstofftyp.ToUpper())
            {
                case "SO":
                    return "FUEL_OTHER";
                case "EK":
                    return "FUEL_BRIQUETTES";
                default: return "FUEL_OTHER";

            }
        }

        /// <summary>
        /// Reads Messdaten, which FillData fills, so FillData has to run first for there to be
        /// anything to map. Entries are handled in stream order, and later entries overwrite
        /// earlier ones unless a branch guards against it.
        /// </summary>
        public override void ValuesToEmission()
        {
            if (Messung == null)
            {
                return;
            }
            // Clearing comes before the Messdaten check, so a measurement without data ends up
            // with its old values removed rather than kept.
            Messung.ClearMesswerte();

            if (Messdaten == null)
            {
                return;
            }

            // Set once a CO_Dil value in mg/m³ has been stored. Any later CO_Dil entry is then
            // skipped, so the mg/m³ value is not overwritten.
            bool coVerduennt = false;

            // Holds the last CO_Unverd value, in ppm or converted from mg/m³. It is used after the
            // loop only when Em_co is still null.
            float? coBez = null;

            foreach (MessdatenDataField messdatum in Messdaten)
            {
                // Each entry has its own try block, so a value that fails to parse, such as
                // short.Parse on "x", is logged to ErrorCollector and the loop carries on with the
                // next entry.
                try
                {
                    // An entry with a non-empty Error other than ERR_NONE is skipped, while an
                    // empty Error passes. A null Error throws on Length, is caught below, and the
                    // entry is dropped.
                    if (!"ERR_NONE".Equals(messdatum.Error)
                            && messdatum.Error.Length >= 1)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(messdatum.Name))
                    {
                        continue;
                    }

                    // Names are compared case-sensitively. Names without a branch, such as Lambda
                    // or TransmissionState, are ignored.
                    if (messdatum.Name.Equals("O2Ref"))
                    {
                        Messung.O2_bezug = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("O2"))
                    {
                        Messung.Em_o2 = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                        // B04 records which gas was read most recently: "O" after O2, "C" after
                        // CO2. Whichever of the two comes later in the stream wins.
                        Messung.B04 = "O";
                    }
                    else if (messdatum.Name.Equals("CO2"))
                    {
                        Messung.Em_co2 = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                        Messung.B04 = "C";
                    }
                    else if (messdatum.Name.Equals("CO_Dil"))
                    {
                        // Example: ppm followed by mg/m³ calls SetCo twice and then sets the flag.
                        // mg/m³ followed by ppm calls SetCo once and skips the ppm entry.
                        if (coVerduennt)
                        {
                            continue;
                        }
                        var einheit = GetEinheit(messdatum.Unit);
                        if (einheit == 1)
                        {
                            coVerduennt = true;
                        }
                        Messung.SetCo(MhConvert.ToFloatInvariantCulture(messdatum.Value), einheit);
                    }
                    else if (messdatum.Name.Equals("CO_Unverd"))
                    {
                        var einheit = GetEinheit(messdatum.Unit);
                        var co = (float?)MhConvert.ToFloatInvariantCulture(messdatum.Value);
                        // mg/m³ is divided by 1.25, so 250 becomes 200. Values in ppm or any other
                        // unit are kept as given and later passed on as unit 0.
                        if (einheit == 1)
                        {
                            co = (float?)(co / 1.25);
                        }
                        coBez = co;
                    }
                    else if (messdatum.Name.Equals("NOx_Dil"))
                    {
                        int einheit = GetEinheit(messdatum.Unit);
                        Messung.SetNox(MhConvert.ToFloatInvariantCulture(messdatum.Value), einheit);
                    }
                    else if (messdatum.Name.Equals("CO_Norm"))
                    {
                        int einheit = GetEinheit(messdatum.Unit);
                        Messung.SetCoUnv(MhConvert.ToFloatInvariantCulture(messdatum.Value), einheit);

                        // Em_co is checked as the entries before this one left it, so the result
                        // depends on element order. A unit other than 0 or 1 sets neither COBez
                        // nor COBezMg.
                        if (Messung.Em_co == null)
                        {
                            if (einheit == 0)
                            {
                                Messung.CalcValue.COBez = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                            }
                            else if (einheit == 1)
                            {
                                Messung.CalcValue.COBezMg = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                            }
                        }
                    }
                    else if (messdatum.Name.Equals("NO_Norm"))
                    {
                        int einheit = GetEinheit(messdatum.Unit);
                        Messung.SetNoUnv(MhConvert.ToFloatInvariantCulture(messdatum.Value), einheit);

                        // Same order dependence as CO_Norm, but with Em_nox. A ppm value goes
                        // through EmissionConvert.NoxToMg, a mg/m³ value is used as is, and any
                        // other unit leaves NoxMg unchanged.
                        if (Messung.Em_nox == null)
                        {
                            if (einheit == 0)
                            {
                                Messung.CalcValue.NoxMg = EmissionConvert.NoxToMg(MhConvert.ToFloatInvariantCulture(messdatum.Value));
                            }
                            else if (einheit == 1)
                            {
                                Messung.CalcValue.NoxMg = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                            }
                        }
                    }
                    else if (messdatum.Name.Equals("Soot_1"))
                    {
                        // short.Parse uses the current culture and takes whole numbers only; "1.5"
                        // throws and is logged by the catch block.
                        Messung.Russ1 = short.Parse(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("Soot_2"))
                    {
                        Messung.Russ2 = short.Parse(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("Soot_3"))
                    {
                        Messung.Russ3 = short.Parse(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("Soot_Avg"))
                    {
                        Messung.Em_russzahl = short.Parse(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("OilDeriv"))
                    {
                        // Only the exact texts "true"/"1" and "false"/"0" are recognised. Anything
                        // else, "True" included, leaves Oelfreiheit unchanged.
                        if (messdatum.Value.Equals("true") || messdatum.Value.Equals("1"))
                        {
                            Messung.Oelfreiheit = "J";
                        }
                        else if (messdatum.Value.Equals("false") || messdatum.Value.Equals("0"))
                        {
                            Messung.Oelfreiheit = "N";
                        }
                    }
                    else if (messdatum.Name.Equals("T_Boiler"))
                    {
                        Messung.Em_h2otemp = MhConvert.ToFloatInvariantCulture(messdatum.Value); // Wasservorlautemperatur
                    }
                    else if (messdatum.Name.Equals("T_Flue"))
                    {
                        Messung.Em_abgastemp = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("T_Air"))
                    {
                        Messung.Em_heizraumtemp = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                    }
                    else if (messdatum.Name.Equals("P_Draft") || messdatum.Name.Equals("P_Diff"))
                    {
                        // P_Draft and P_Diff both write Em_druck, so the later one wins. hPa is
                        // multiplied by 100, so 0.12 becomes 12 Pa. Pa or an empty unit is stored
                        // as is. Any other unit, such as UNIT_MBAR, leaves Em_druck unchanged.
                        if (messdatum.Unit.Equals("UNIT_HPA"))
                        {
                            float draft = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                            Messung.Em_druck = Convert.ToSingle(draft * 100);
                        }
                        else if (messdatum.Unit.Equals("UNIT_PA"))
                        {
                            float draft = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                            Messung.Em_druck = Convert.ToSingle(draft);
                        }
                        else if (string.IsNullOrEmpty(messdatum.Unit))
                        {
                            float draft = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                            Messung.Em_druck = Convert.ToSingle(draft);
                        }

                    }
                    else if (messdatum.Name.Equals("Q_Flue"))
                    {
                        Messung.Verlust = MhConvert.ToFloatInvariantCulture(messdatum.Value);
                    }
                    else if ("Efficiency".Equals(messdatum.Name))
                    {
                        // Efficiency fills Verlust only when no Q_Flue came before it; 92.5 gives
                        // 7.5. A Q_Flue that comes later overwrites this value.
                        if (Messung.Verlust == null)
                        {
                            float verlust = 100 - (float)MhConvert.ToFloatInvariantCulture(messdatum.Value);

                            Messung.Verlust = verlust;
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrorCollector errorLogger = SingletonProvider<ErrorCollector>.Instance;
                    errorLogger.Add(e, DalnoNor.MessageStatus.Error);
                }
            }
            // Fallback after all entries are read: if no CO value set Em_co, the undiluted CO
            // collected in coBez is passed as ppm. coBez may still be null here.
            if (Messung.Em_co == null)
            {
                Messung.SetCoUnv(coBez, 0);
            }


            // These run last so that they see every field set by the loop above.
            SwapTemps();
            CalcCo2OrO2();


        }

        public override bool FillData(string datastream, UnitTypeDefs.MessungsParser option = default(UnitTypeDefs.MessungsParser))
        {
            if (!string.IsNullOrEmpty(datastream))
            {
                // The decoded text must contain '<'. Everything before the first '<' is cut off,
                // and text without '<' makes Substring throw. Malformed XML makes XDocument.Parse
                // throw; neither exception is caught in this method.
                string dString = WebUtility.UrlDecode(datastream);
                dString = dString.Substring(dString.IndexOf('<'));
                XDocument document = XDocument.Parse(dString);
                XElement root = document.Root;
                if (root != null)
                {
                    // DescendantsAndSelf yields the root and every container element too. Each
                    // becomes a field whose Value is the joined text of all its descendants, and
                    // ValuesToEmission ignores those names.
                    foreach (XElement measureItem in root.DescendantsAndSelf())
                    {
                        try
                        {
                            MessdatenDataField current = new MessdatenDataField(measureItem.Name.LocalName, measureItem.Value);
                            // Only the Unit and Error attributes are kept; any other attribute is
                            // dropped.
                            foreach (XAttribute attr in measureItem.Attributes())
                            {
                                if (attr != null)
                                {
                                    if ("Unit".Equals(attr.Name.LocalName))
                                    {
                                        current.Unit = attr.Value;
                                    }
                                    else if ("Error".Equals(attr.Name.LocalName))
                                    {
                                        current.Error = attr.Value;
                                    }
                                }
                            }
                            // Messdaten is appended to and never cleared here, so repeated calls
                            // add to the entries already there.
                            Messdaten.Add(current);
                        }
                        catch (Exception ex)
                        {
                            ErrorCollector errorLogger = SingletonProvider<ErrorCollector>.Instance;
                            errorLogger.Add(ex, DalnoNor.MessageStatus.Error);
                        }
                    }
                }
            }
            // This check runs even when datastream is empty, using whatever Messdaten already
            // holds. The name is matched after upper-casing and trimming, so "transmissionState "
            // also matches.
            MessdatenDataField messState = Messdaten.FirstOrDefault(p => p.Name.ToUpper().Trim() == "TRANSMISSIONSTATE");
            if (messState != null)
            {
                // STATE_PENDING or STATE_ERROR, in any case, gives false; any other state gives
                // true, and so does a missing TransmissionState.
                return !(messState.Value.ToUpper().Trim().Equals("STATE_PENDING") ||
                        messState.Value.ToUpper().Trim().Equals("STATE_ERROR"));
            }
            return true;
        }

        /// <summary>
        /// Runs once, before the type is first used, so both static lists are ready for every
        /// instance.
        /// </summary>
        static ZivMessungen()
        {
            #region regionEinheiten
            // Units are numbered 0 to 55 in order; several entries have an empty device code and
            // only a display text.
            List<Messeinheit> tmpEinheiten = new List<Messeinheit>
            {
                new Messeinheit(0, "UNIT_NONE", ""),
                new Messeinheit(1, "UNIT_DEG_C", "°C"),
                new Messeinheit(2, "UNIT_DEG_F", "°F"),
                new Messeinheit(3, "UNIT_VOL_PERCENT", "Volumen-%"),
                new Messeinheit(4, "UNIT_PPM", "ppm"),
                new Messeinheit(5, "UNIT_MG", "mg"),
                new Messeinheit(6, "UNIT_MG_M3", "mg/m³"),
                new Messeinheit(7, "UNIT_KG_KG", "kg/kg"),
                new Messeinheit(8, "UNIT_KG_M3", "kg/m³"),
                new Messeinheit(9, "UNIT_MBAR", "mbar"),
                new Messeinheit(10, "UNIT_HPA", "hPa"),
                new Messeinheit(11, "UNIT_PA", "Pa"),
                new Messeinheit(12, "UNIT_PSI", "psi"),
                new Messeinheit(13, "UNIT_MM_H2O", "mmH20"),
                new Messeinheit(14, "UNIT_IN_WC", "Inch WC"),
                new Messeinheit(15, "UNIT_BAR", "bar"),
                new Messeinheit(16, "UNIT_M_H2O", "mH20"),
                new Messeinheit(17, "UNIT_MG_KWH", "mg/kWh"),
                new Messeinheit(18, "UNIT_PERCENT", "%"),
                new Messeinheit(19, "UNIT_L_H", "l/h"),
                new Messeinheit(20, "UNIT_M3_H", "m³/h"),
                new Messeinheit(21, "UNIT_KPA", "kPa"),
                new Messeinheit(22, "UNIT_MPS", "m/s"),
                new Messeinheit(23, "UNIT_L_S", "l/s"),
                new Messeinheit(24, "UNIT_CFM", "cfm"),
                new Messeinheit(25, "UNIT_FT_MIN", "ft/min"),
                new Messeinheit(26, "UNIT_IN_HG", "Inch Hg"),
                new Messeinheit(27, "UNIT_M3_S", "m³/s"),
                new Messeinheit(28, "UNIT_FT_S", "ft/s"),
                new Messeinheit(29, "UNIT_L_S_M2", "l/(s*m²)"),
                new Messeinheit(30, "UNIT_L_MIN", "l/min"),
                new Messeinheit(31, "UNIT_CM2", "cm²"),
                new Messeinheit(32, "UNIT_M2", "m²"),
                new Messeinheit(33, "UNIT_MG_MJ", "mg/MJ"),
                new Messeinheit(34, "UNIT_S_LITER", "sl"),
                new Messeinheit(35, "UNIT_M3", "m³"),
                new Messeinheit(36, "UNIT_SECONDS", "s"),
                new Messeinheit(37, "UNIT_G_KWH", "g/kWh"),
                new Messeinheit(38, "UNIT_G_GJ", "g/GJ"),
                new Messeinheit(39, "UNIT_LBS_MMBTU", "lbs/mmBTU"),
                new Messeinheit(40, "UNIT_KW", "kW"),
                new Messeinheit(41, "UNIT_W_M2_K", "W/(m² K)"),
                new Messeinheit(42, "UNIT_METER", "m"),
                new Messeinheit(43, "UNIT_LITER", "l"),
                new Messeinheit(44, "", "fF"),
                new Messeinheit(45, "UNIT_G", "g"),
                new Messeinheit(46, "", "kWh"),
                new Messeinheit(47, "", "W/(m³/h)"),
                new Messeinheit(48, "", "W/(m³/s)"),
                new Messeinheit(49, "", "kW/(m³/s)"),
                new Messeinheit(50, "UNIT_G_M3", "g/m³"),
                new Messeinheit(51, "", "gal/min (Imp.)"),
                new Messeinheit(52, "", "gal/min (US)"),
                new Messeinheit(53, "UNIT_LBS_LB", "lbs/lb"),
                new Messeinheit(54, "UNIT_LBS_CFT", "lbs/cft"),
                new Messeinheit(55, "", "mV")
            };
            MessEinheiten = tmpEinheiten;

            #endregion


            // Each entry holds a number, one of W, T or WT, the device field name that
            // ValuesToEmission compares against, a German label, and an expected unit code or
            // null. CO_Norm has three entries, number 70 appears twice, and P_Draft has one entry
            // for Pa and one for hPa.
            List<Messtyp> tmptypen = new List<Messtyp>
            {
                // ENVDATA_O2_REF
                new Messtyp(36, "WT", "O2Ref", "O2-Bezug", null),
                // ENVDATA_O2
                new Messtyp(50, "WT", "O2", "Sauerstoff", null),
                // ENVDATA_CO2
                new Messtyp(52, "WT", "CO2", "CO2", "UNIT_PERCENT"),
                // ENVDATA_NOX
                new Messtyp(59, "WT", "NOx_Dil", "NOx verdünnt",
                        "UNIT_MG_M3"),
                // ENVDATA_CO
                new Messtyp(79, "WT", "CO_Dil", "CO verdünnt", "UNIT_PPM"),
                new Messtyp(70, "T", "CO_Unverd", "CO unverdünnt", "UNIT_PPM"),
                new Messtyp(70, "W", "CO_Norm", "CO normiert", "UNIT_PPM"),
                new Messtyp(71, "T", "CO_Norm", "CO normiert",
                        "UNIT_MG_M3"),
                new Messtyp(72, "T", "CO_Norm", "CO normiert",
                        "UNIT_MG_M3"),
                // ENVDATA_NO_STD
                new Messtyp(58, "WT", "NO_Norm", "NO normiert", null),
                // ENVDATA_SOOT1
                new Messtyp(116, "WT", "Soot_1", "Rußzahl 1", null),
                // ENVDATA_SOOT2
                new Messtyp(117, "WT", "Soot_2", "Rußzahl 2", null),
                // ENVDATA_SOOT3
                new Messtyp(118, "WT", "Soot_3", "Rußzahl 3", null),
                // ENVDATA_SOOT_AVERAGE
                new Messtyp(119, "WT", "Soot_Avg", "Mittlere Rußzahl",
                        null),
                // ENVDATA_OIL_DERIV
                new Messtyp(120, "WT", "OilDeriv", "Ölderivate", null),
                // ENVDATA_COMBUSTION_TEMP
                new Messtyp(40, "WT", "T_Air",
                        "Verbrennungslufttemperatur",
                        null),
                // ENVDATA_FLUE_TEMP
                new Messtyp(41, "WT", "T_Flue", "Abgastemperatur", null),
                // ENVDATA_TEMP_2
                new Messtyp(42, "WT", "T_Boiler",
                        "Interne Gerätetemperatur",
                        null),
                // ENVDATA_DIFF_PRESSURE
                new Messtyp(80, "WT", "P_Draft", "Differenzdruck",
                        "UNIT_PA"),
                new Messtyp(81, "WT", "P_Draft", "Differenzdruck",
                        "UNIT_HPA"),
                // ENVDATA_LOSS
                new Messtyp(90, "WT", "Q_Flue", "Abgasverlust (UH) QA",
                        null),
                // ENVDATA_LAMBDA
                new Messtyp(92, "WT", "Lambda", "Luftzahl Lambda", null),
                // ENVDATA_EFFICIENCY
                new Messtyp(94, "WT", "Efficiency", "Wirkungsgrad",
                        null),
                new Messtyp(210, "T", "O2", "Sauerstoff", null),
                new Messtyp(211, "T", "T_Air", "Verbrennungslufttemperatur", null),
                new Messtyp(212, "T", "T_Flue", "Abgastemperatur", null),
                new Messtyp(213, "T", "Q_Flue", "Abgasverlust (UH) QA", null),
            };
            Messtypen = tmptypen;
        }
    }
}
