/*
 * Supplies the limit rules FactoryLand picks for Land 1, overriding the base handler when Fav does
 * not pass IsTrue. The build year W_baujahr splits boilers at 2014: newer ones get stricter loss
 * and CO limits. Older "F" boilers with a non-"A" feed also depend on the fuel coefficient K1. NOx
 * has no limit here (null), and soot is 1 only for "Ö".
 */
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class EmissionGrenzHandlerNoe : EmissionGrenzHandler
    {
        public EmissionGrenzHandlerNoe(IKessel feuer) : base(feuer)
        {
        }

        protected override float? CalcVerlust()
        {
            if (Feuer.Fav.IsTrue()) // NÖ Kl.4 Begriffsbestimmungen, Z38), OÖ Z 19a
                return base.CalcVerlust();

            // For "F" the loss limit is 19 or 20 whatever the year, so only other fuels depend on
            // W_baujahr. A null year fails the >= test and takes the older branch, e.g. a "G"
            // boiler with no year gets 14.
            if (Feuer.W_baujahr >= 2014) // NÖ Kl.10 Z3
            {
                if (Feuer.Brennstoffart == "F")
                    return Feuer.Beschickungsart == "A" ? 19 : 20;
                else
                    return 10;
            }
            else
            {
                if (Feuer.Brennstoffart == "F")
                    return Feuer.Beschickungsart == "A" ? 19 : 20;
                else
                    return 14;
            }
        }

        protected override float? CalcCoMg()
        {
            if (Feuer.Fav.IsTrue()) // NÖ Kl.4 Begriffsbestimmungen, Z38; OÖ Z 19a
                return base.CalcCoMg();

            // Same year split as the loss limit: a null W_baujahr lands in the pre-2014 branch,
            // which gives 2500, 5000/6000 or 200.
            if (Feuer.W_baujahr >= 2014) // NÖ Kl.10 Z2/2)
            {
                if (Feuer.Brennstoffart == "F")
                {
                    return Feuer.Beschickungsart == "A"
                        ? 1500
                        : 3500;
                }
                else
                    return 100;
            }
            else
            {
                if (Feuer.Brennstoffart == "F")
                {
                    if (Feuer.Beschickungsart == "A")
                        return 2500;
                    else
                        return Feuer.Koeffizienten?.K1 >= 600004
                            ? 5000
                            : 6000;
                }
                else
                    return 200;
            }
        }

        protected override float? CalcNoxMg()
        {
            return null;
        }

        protected override int? CalcRuss()
        {
            // Fav is not consulted here, so an "Ö" boiler gets 1 even when the other limits come
            // from the base handler.
            if (Feuer.Brennstoffart == "Ö") // NÖ 26/2)
                return 1;

            return null;
        }
    }
}
