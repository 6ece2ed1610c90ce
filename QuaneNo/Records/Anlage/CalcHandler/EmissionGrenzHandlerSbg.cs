/*
 * Provides the rules FactoryLand uses for both Land 3 and Land 10. It overrides the base handler
 * unless Fav passes IsTrue. Only "F" boilers get differentiated loss and CO limits, via a power
 * step at 100 and the coefficient K1. Every other fuel gets 10 and 100. NOx stays null, and soot
 * is 1 for "Ö".
 */
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class EmissionGrenzHandlerSbg : EmissionGrenzHandler
    {
        public EmissionGrenzHandlerSbg(IKessel feuer) : base(feuer)
        {
        }

        protected override float? CalcVerlust()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcVerlust();

            if (Feuer.Brennstoffart == "F")
            {
                // The step sits at 100 here rather than 50, and a null power fails the test and
                // takes 19.
                if (Feuer.Nennleistung_max < 100) // OÖ Z 19
                    return Feuer.Beschickungsart == "A"
                        ? 19
                        : 20;
                else
                    return 19;
            }
            else
                return 10;
        }

        protected override float? CalcCoMg()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcCoMg();

            if (Feuer.Brennstoffart == "F") // OÖ Z 20
            {
                // A null Koeffizienten makes the test false, so such a boiler gets the higher pair
                // 1800/4500.
                if (Feuer.Koeffizienten?.K1 >= 600004)
                {
                    return Feuer.Beschickungsart == "A"
                        ? 1500
                        : 3500;
                }
                else
                {
                    return Feuer.Beschickungsart == "A"
                        ? 1800
                        : 4500;
                }
            }
            else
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
