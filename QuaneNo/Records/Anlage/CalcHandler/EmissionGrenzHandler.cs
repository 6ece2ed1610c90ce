/*
 * Supplies fixed limit values for a boiler, chosen by its fuel type, Fav flag and maximum rated
 * output. It also rescales a value between O2 reference levels. Co and Nox come from the mg
 * limits, divided by the same 1.25 and 2.054 factors that EmissionConvert uses.
 */
using LorleVel;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class EmissionGrenzHandler
    {
        public EmissionGrenzHandler(IKessel feuer)
        {
            Feuer = feuer;
        }

        protected IKessel Feuer { get; }

        public int? O2Bezug => Feuer?.Koeffizienten?.O2Bezug;

        public float? Verlust => this.CalcVerlust();
        public float? Nox => this.CalcNoxMg() / 2.054f;
        public float? Co => this.CalcCoMg()/1.25f;
        public float? CoMg => this.CalcCoMg();
        public float? NoxMg => this.CalcNoxMg();
        public int? Russ => this.CalcRuss();

        public string Heizwert => Feuer?.Koeffizienten?.Hu != null ? Feuer.Koeffizienten.Hu + " kJ/kg" : "";

         public double? ToBezug(float? value, int o2Bezug)
        {
            if (value == null || this.O2Bezug == null || this.O2Bezug == 21)
                return null;

            // Converts from the boiler's O2Bezug to the given level: 100 at O2Bezug 3 taken to
            // level 11 gives 100 * 10 / 18 ≈ 55.6.
            return value * ((21 - o2Bezug) / (21 - (double)this.O2Bezug));
        }

        protected virtual float? CalcVerlust()
        {
            // The loss and CO limits apply only when MhFunctions.IsTrue(Fav) holds; otherwise they
            // are null.
            if (MhFunctions.IsTrue(Feuer.Fav))
            {
                if (Feuer.Brennstoffart == "F")
                    return 19;
                else
                    return 10;
            }
            return null;
        }

        protected virtual float? CalcCoMg()
        {
            if (MhFunctions.IsTrue(Feuer.Fav))
            {
                //NWII Gas
                if (Feuer.Brennstoffart == "G")
                {
                    return 80;
                }
                //NW C Fest
                else if (Feuer.Brennstoffart == "F")
                {
                    // Solid fuel is banded by Nennleistung_max: below 350 gives 800, below 5000
                    // gives 250, and anything higher gives 100. A value of exactly 350 therefore
                    // falls in the 250 band.
                    if (Feuer.Nennleistung_max < 350)
                    {
                        return 800;
                    }
                    else if (Feuer.Nennleistung_max < 5000)
                    {
                        return 250;
                    }
                    else
                    {
                        return 100;
                    }
                }
                //NW II Öl
                else
                {
                    // Every Brennstoffart other than "G" and "F" ends up here, including null.
                    if (Feuer.Nennleistung_max < 1000)
                    {
                        return 100;
                    }
                    else
                    {
                        return 80;
                    }
                }
            }

            return null;
        }

        protected virtual float? CalcNoxMg()
        {
            // This class produces no NOx or soot limit; derived classes can override these virtual
            // methods.
            return null;
        }

        protected virtual int? CalcRuss()
        {
            return null;
        }
    }
}
