/*
 * Overrides the base emission-limit rules for a single boiler: the Feuer's Brennstoffart code,
 * Beschickungsart, Warmwasser flag and Nennleistung_max decide a loss limit, a CO limit and a soot
 * value. CalcVerlust and CalcCoMg hand over to the base handler when Fav passes IsTrue. CalcNoxMg
 * always yields null, and CalcRuss ignores Fav.
 */
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class EmissionGrenzHandlerBgld : EmissionGrenzHandler
    {
        public EmissionGrenzHandlerBgld(IKessel feuer) : base(feuer)
        {
        }

        protected override float? CalcVerlust()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcVerlust();

            if (Feuer.Brennstoffart == "Ö")
                return 10;

            if (Feuer.Brennstoffart == "F") // OÖ Z 19
                return Feuer.Beschickungsart == "A" ? 19 : 20;

            if (Feuer.Brennstoffart == "G")
            {
                // Hot water counts here only when Warmwasser is exactly "J". A null
                // Nennleistung_max makes the >= test false, so such a "G" boiler gets 10.
                if (Feuer.Warmwasser == "J" && Feuer.Nennleistung_max >= 26)
                    return 14;

                return 10;
            }

            // Codes other than "Ö", "F" and "G" get null here, while CalcCoMg below falls back to
            // 100 for the same boiler.
            return null;
        }

        protected override float? CalcCoMg()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcCoMg();

            if (Feuer.Brennstoffart == "F") // BGLD Z 20
            {
                // Two flags give four limits: feed "A" with Fossil gives 1500 and without it 1800;
                // any other feed gives 3500 with Fossil and 4500 without.
                return Feuer.Beschickungsart == "A"
                    ? Feuer.Fossil ? 1500 : 1800
                    : Feuer.Fossil ? 3500 : 4500;
            }
            if (Feuer.Brennstoffart == "G" && Feuer.Warmwasser == "J" && Feuer.Nennleistung_max >= 26)
            {
                return 200;
            }
            return 100;
        }

        protected override float? CalcNoxMg()
        {
            return null;
        }

        protected override int? CalcRuss()
        {
            if (Feuer.Brennstoffart == "Ö") // BGLD 26
                return 1;

            return null;
        }
    }
}
