/*
 * Implements the Land 7 limits; the loss rule matches Ooe's. The CO limit uses only a power step
 * at 50 for "F", with no K1 dependence, and a 200/100 split by hot-water-only use for other fuels.
 * Only CalcVerlust and CalcCoMg hand over to the base handler when Fav passes IsTrue. NOx limits
 * depend on Brennstoffart and, for "Ö", on a 2000 power step.
 */
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class EmissionGrenzHandlerStmk : EmissionGrenzHandler
    {
        public EmissionGrenzHandlerStmk(IKessel feuer) : base(feuer)
        {
        }

        protected override float? CalcVerlust()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcVerlust();

            if (Feuer.Brennstoffart == "F")
            {
                if (Feuer.Nennleistung_max < 50) // OÖ Z 19
                    return Feuer.Beschickungsart == "A"
                        ? 19
                        : 20;
                else
                    return 19;
            }
            if (Feuer.Warmwasser.IsTrue() && !Feuer.Heizung.IsTrue() && Feuer.Brennstoffart == "G")
                return 14;

            return 10;
        }

        protected override float? CalcCoMg()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcCoMg();

            if (Feuer.Brennstoffart == "F")
            {
                // At 50 or above, and also at null power, both feeds get 800, so the feed only
                // matters below 50.
                if (Feuer.Beschickungsart == "A")
                {
                    if (Feuer.Nennleistung_max < 50)
                        return 1500;
                    else
                        return 800;
                }
                else
                {
                    if (Feuer.Nennleistung_max < 50)
                        return 3500;
                    else
                        return 800;
                }
            }

            // Reached by every non-"F" code including "G", unlike Ooe where "G" has its own
            // branch.
            if (Feuer.Warmwasser.IsTrue() && !Feuer.Heizung.IsTrue())
            {
                return 200;
            }
            return 100;
        }

        protected override float? CalcNoxMg()
        {
            if (Feuer.Brennstoffart == "Ö")
            {
                // A null Nennleistung_max fails >= 2000 and gets 450.
                if (Feuer.Nennleistung_max >= 2000)
                    return 350;
                else
                    return 450;
            }

            if (Feuer.Brennstoffart == "G")
                return 200;
            else
                return 500;
        }

        protected override int? CalcRuss()
        {
            // Fav is not consulted here.
            if (Feuer.Brennstoffart == "Ö")
                return 1;

            return null;
        }
    }
}
