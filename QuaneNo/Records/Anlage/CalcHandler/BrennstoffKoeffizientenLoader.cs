/*
 * Builds a lookup from fuel Kennung to BrennstoffKoeffizienten by parsing each fuel's
 * Koeffizienten text once, at construction. The text is read line by line as KEY=value pairs, and
 * keys are matched case-insensitively against a fixed set. Unknown keys are ignored, and a value
 * that fails to parse is skipped while the remaining lines still apply. GetKoeffizienten then
 * answers from the filled dictionary and returns null for any Kennung that was never loaded.
 */
using System;
using System.Collections.Generic;
using ValreVio;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class BrennstoffKoeffizientenLoader
    {
        /// <summary>
        /// Keyed by EBrennstoff.Kennung and written only during construction.
        /// </summary>
        private readonly Dictionary<string, BrennstoffKoeffizienten> koeffizenten;

        /// <summary>
        /// All fuels are parsed eagerly here. A duplicate or null Kennung among fuels that have
        /// coefficient text makes Dictionary.Add throw, so construction fails.
        /// </summary>
        public BrennstoffKoeffizientenLoader(IList<EBrennstoff> brennstoffe)
        {
            this.koeffizenten = new Dictionary<string, BrennstoffKoeffizienten>();
            foreach (var brennstoff in brennstoffe)
            {
                LoadKoeffizienten(brennstoff);
            }
        }

        public BrennstoffKoeffizienten GetKoeffizienten(string brennstoffkennung)
        {
            // A null brennstoffkennung makes TryGetValue throw ArgumentNullException instead of
            // returning null.
            if (this.koeffizenten.TryGetValue(brennstoffkennung, out BrennstoffKoeffizienten brennstoffKoeffizienten))
            {
                return brennstoffKoeffizienten;
            }
            return null;
        }

        private void LoadKoeffizienten(EBrennstoff brennstoff)
        {
            // Fuels that are null or have no coefficient text get no entry, so lookups for them
            // return null.
            if (brennstoff?.Koeffizienten == null)
                return;

            var inp = brennstoff.Koeffizienten.Split('\n');
            var k = new BrennstoffKoeffizienten { Kennung = brennstoff.Kennung };

            foreach (var s in inp)
            {
                // Trim removes a trailing \r left by CRLF text. ToUpper also applies to the value,
                // so FORMEL=Siegert matches SIEGERT. A line such as A=1=2 uses only the part after
                // the first '='.
                var p = s.Trim().ToUpper().Split('=');
                // Lines without '=', including blank lines, are skipped.
                if (p.Length <= 1)
                    continue;

                // Any exception from Parse is swallowed, so that property keeps its earlier value
                // or its default.
                try
                {
                    switch (p[0])
                    {
                        case "TYP":
                            // Only 1, 2 and 3 map to a named type; any other value yields Sonst.
                            if (p[1].Equals("1"))
                                k.Typ = Brennstofftyp.Fest;
                            else if (p[1].Equals("2"))
                                k.Typ = Brennstofftyp.Öl;
                            else if (p[1].Equals("3"))
                                k.Typ = Brennstofftyp.Gas;
                            else
                                k.Typ = Brennstofftyp.Sonst;
                            break;
                        case "FORMEL":
                            // An unrecognised FORMEL value leaves Formel unchanged. As with every
                            // key, a later line overrides an earlier one.
                            if (p[1].Equals("SIEGERT"))
                                k.Formel = Berechnungsformel.Siegert;
                            if (p[1].Equals("M7510-1"))
                                k.Formel = Berechnungsformel.M7510A;
                            if (p[1].Equals("M7510-4"))
                                k.Formel = Berechnungsformel.M7510B;
                            break;
                        case "K1":
                            k.K1 = double.Parse(p[1]);
                            break;
                        case "HU":
                            k.Hu = double.Parse(p[1]);
                            break;
                        case "HUB":
                            k.HuB = double.Parse(p[1]);
                            break;
                        case "VL":
                            k.Vl = double.Parse(p[1]);
                            break;
                        case "VATR":
                            k.VAtr = double.Parse(p[1]);
                            break;
                        case "VW":
                            k.Vw = double.Parse(p[1]);
                            break;
                        case "CO2MAX":
                            k.Co2Max = double.Parse(p[1]);
                            break;
                        case "A":
                            k.A = double.Parse(p[1]);
                            break;
                        case "F1":
                            k.F1 = double.Parse(p[1]);
                            break;
                        case "F2":
                            k.F2 = double.Parse(p[1]);
                            break;
                        case "O2BEZUG":
                            k.O2Bezug = int.Parse(p[1]);
                            break;
                        case "A2":
                            k.A2 = double.Parse(p[1]);
                            break;
                        case "B":
                            k.B = double.Parse(p[1]);
                            break;
                        case "F":
                            k.F = double.Parse(p[1]);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
            }
            this.koeffizenten.Add(brennstoff.Kennung, k);
        }
    }
}
