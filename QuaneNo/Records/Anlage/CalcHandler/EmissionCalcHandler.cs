/*
 * Derives flue-gas values for one IMessung. A missing O2 or CO2 reading is derived from the other
 * via Co2Max, CO and NOx are converted to mg with fixed factors, CO is referred to an O2 reference
 * level, and a loss is computed from the fuel coefficients. Every value is recomputed from Messung
 * on each read, and the setters write straight back to Messung.
 */
using System;
using Newtonsoft.Json;
using MeldaVex.DBConnection;
using LorleVel;
using ValreVio;


namespace QuaneNo.Records.Anlage.CalcHandler
{
    public static class EmissionConvert
    {
        public static float? CoToMg(this float? wert)
        {
            // Multiplying CO by 1.25 and NOx by 2.054 gives the mg values; the Mg-to methods
            // divide by the same factors, and null passes through unchanged.
            return wert * 1.25f;
        }

        public static float? MgToCo(this float? wert)
        {
            return wert / 1.25f;
        }

        public static float? NoxToMg(this float? wert)
        {
            return wert * 2.054f;
        }

        public static float? MgToNox(this float? wert)
        {
            return wert / 2.054f;
        }
    }


    public class EmissionCalcHandler : RecordBase
    {
        public EmissionCalcHandler(IMessung messung)
        {
            this.Messung = messung;
        }

        protected IMessung Messung { get; }

        public float? Verlust => this.CalcVerlust();

        public float? Co2Max => (float?)Messung?.Koeffizienten?.Co2Max;

        public float? Temperaturdifferenz => Messung?.Em_abgastemp - Messung?.Em_heizraumtemp;

        /// <summary>
        /// Uses the measurement's own O2_bezug, then the boiler's coefficient, then 3. Math.Round's
        /// default midpoint-to-even applies, so 2.5 becomes 2.
        /// </summary>
        public int O2Bezug => Convert.ToInt32(Math.Round((double)(Messung?.O2_bezug ?? Messung?.Kessel?.Koeffizienten?.O2Bezug ?? 3)));

        public float? COBez
        {
            get => CoBezug(this.O2Bezug);
            // Stores the raw Em_co that would produce this reference value, computed via
            // GemAusBezug; Messung is dereferenced without a null check.
            set => Messung.Em_co = GemAusBezug(value, this.O2Bezug);
        }

        public float? COBezMg
        {
            get
            {
                var wert = EmissionConvert.CoToMg(COBez);
                if (wert != null)
                {
                    return (float)Math.Round(wert.Value,1);
                }
                return null;
            }
            set => COBez = value.HasValue ?EmissionConvert.MgToCo(value):null;
        }

        public float? O2Gemessen
        {
            // Em_o2 is used when it is positive; otherwise O2 is derived as 21 * (1 - CO2 /
            // Co2Max). For example, CO2 10 with Co2Max 15 gives 7.
            get => Messung?.Em_o2 > 0 ? Messung.Em_o2 : GetO2Gemessen(Messung?.Em_co2);
        }

        private float? GetO2Gemessen(float? co2)
        {
            if (Messung.Em_o2 > 0)
                return Messung.Em_o2;
            if (this.Co2Max == null || this.Co2Max == 21)
                return null;
            return 21 * (1 - (co2 / this.Co2Max));
        }

        public float? CO2Gemessen
        {
            get
            {
                return Messung?.Em_co2 > 0 ? Messung.Em_co2 : GetCo2Gemessen(Messung?.Em_o2);
            }
        }

        private float? GetCo2Gemessen(float? o2)
        {
            if (Messung.Em_co2 > 0)
                return Messung.Em_co2;

            if (o2 == null)
                return null;

            // Inverse of the O2 derivation: O2 7 with Co2Max 15 gives 15 * (1 - 7/21) = 10. A null
            // Co2Max gives null.
            return Co2Max * (1 - (o2 / 21.0f));
        }

        public float? CoMg
        {
            get
            {
                var wert = EmissionConvert.CoToMg(Messung.Em_co);
                if (wert == null)
                    return null;
                return (float)Math.Round(Convert.ToSingle(wert.Value), 2);
            }
            set => Messung.Em_co =  value == null ? null : EmissionConvert.MgToCo(value);
        }

        public float? NoxMg
        {
            get
            {
                var wert = EmissionConvert.NoxToMg(Messung.Em_nox);
                if (wert == null)
                    return null;
                return (float)Math.Round(Convert.ToSingle(wert.Value), 2);
            }
            set => Messung.Em_nox =  value == null ? null : EmissionConvert.MgToNox(value);
        }

        /// <summary>
        /// Air ratio from CO2: Co2Max 15 and CO2 10 give 1 + 5/10 = 1.5. The result is null unless
        /// CO2 is positive.
        /// </summary>
        public float? Lambda => CO2Gemessen > 0 ? 1 + (Co2Max - CO2Gemessen) / CO2Gemessen : null;

        public float? CoVerduennt
        {
            get
            {
                // B05 selects how Em_co is read. For "B" it is scaled back from the O2Bezug
                // reference to the measured O2, for "U" from 0 % O2, and otherwise it is used as
                // measured.
                if(Messung.B05 == "B")
                {
                    return Messung?.Em_co / ((21f - O2Bezug) / (21f - O2Gemessen));
                }
                if(Messung.B05 == "U")
                {
                    return Messung?.Em_co / ((21f) / (21f - O2Gemessen));
                }
                return Messung?.Em_co;
            }
        }

        public virtual float? CoBezug(int o2Bezug)
        {
            if (this.O2Gemessen == null || this.O2Gemessen == 21)
                return null;
            // With O2Gemessen 7 and o2Bezug 3 the factor is 18/14 ≈ 1.29, so 100 becomes about
            // 129.
            return CoVerduennt * ((21f - o2Bezug) / (21f - O2Gemessen));
        }

        private float? GemAusBezug(float? bezugswert, int o2Bezug)
        {
            if (this.O2Gemessen == null || bezugswert == null || this.O2Gemessen == 21 || o2Bezug == 21)
                return null;

            if (Messung.B05 == "B")
                return bezugswert;

            if (Messung.B05 == "U")
                return bezugswert * (21f / (21 - (o2Bezug)));

            // Each B05 branch inverts CoBezug for the same o2Bezug. "B" returns the value
            // unchanged, "U" multiplies by 21/(21-o2Bezug), and all others multiply by
            // (21-O2Gemessen)/(21-o2Bezug), so reading COBez after setting it returns the same
            // value.
            return bezugswert * ((21f - this.O2Gemessen) / (21 - (o2Bezug)));
        }

        public virtual float? NoxBezug(int o2Bezug)
        {
            if (this.O2Gemessen == null || this.O2Gemessen == 21)
                return null;
            // NOx is scaled directly from Em_nox, with no B05 adjustment.
            return Messung.Em_nox * ((21f - o2Bezug) / (21f - O2Gemessen));
        }

        protected virtual float? CalcVerlust()
        {
            if (Messung?.Koeffizienten == null)
                return null;

            switch (Messung.Koeffizienten.Formel)
            {
                case Berechnungsformel.Siegert:
                    // Siegert: the temperature difference times F / CO2, e.g. 150 * 0.6 / 10 = 9.
                    // The result is null if either temperature or CO2 is missing.
                    var t1 = (double?)(Messung.Em_abgastemp - Messung.Em_heizraumtemp);
                    double f = Messung.Koeffizienten.F;
                    var co2 = (double?) CO2Gemessen;
                    var tCo2 = co2 == null? null : f / co2;
                    return t1 *tCo2 == null ? null : (float?)(t1 * tCo2);
                default:
                    //Von CO2 oder O2 gemessen
                    if (CO2Gemessen > 0)
                    {
                        // Both branches compute ΔT * (A2 / (21 - O2) + B), and here 21 - O2 is
                        // written as 21 * CO2 / Co2Max. For example, ΔT 150, A2 0.5, B 0.01,
                        // Co2Max 15 and CO2 10 give 150 * (7.5/210 + 0.01) ≈ 6.86.
                        var T1 = (double?)(Messung.Em_abgastemp - Messung.Em_heizraumtemp);
                        double a2 = Messung.Koeffizienten.A2 ;
                        double? T2 = a2 * Co2Max;
                        double? T3 = 21 * (double?)CO2Gemessen;

                        var T4 = T2 / T3;
                        double B = Messung.Koeffizienten.B;
                        double? T5 = T4 == null? null: T4 + B;

                        return T1 != null && T5 !=null? (float?)(T1.Value*(T5.Value)) :null;
                    }
                    else if (O2Gemessen > 0)
                    {
                        var T1 = (double?)(Messung.Em_abgastemp - Messung.Em_heizraumtemp);
                        double a2 = Messung.Koeffizienten.A2;
                        double T2 = 21;
                        double? o2 = O2Gemessen;
                        // Reached only when CO2Gemessen is null or not positive, for example when
                        // Em_co2 is unset and Co2Max is missing.
                        double? T3 = o2 == null? null: T2 - o2;
                        double? T4 = T3 == null? null: (a2) / T3;

                        double B = Messung.Koeffizienten.B;
                        double? T5 = T4 == null? null: T4.Value + B;

                        return T1 != null && T5 != null  ? (float?)(T1 * T5):null;
                    }
                    else
                    {
                        return null;
                    }
            }
        }
    }
}
