/*
 * Computes the limit values for the handler used with Land 2, and is the only variant with a real
 * NOx limit besides Stmk. Unless Fav passes IsTrue, the loss and CO limits come from chains of
 * checks on Brennstoffart, Beschickungsart and Nennleistung_max steps at 50, 400 and 1000. A
 * hot-water-only boiler (Warmwasser true, Heizung not) gets looser values. Several rules also
 * depend on the fuel coefficient K1.
 */
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class EmissionGrenzHandlerOoe : EmissionGrenzHandler
    {
        public EmissionGrenzHandlerOoe(IKessel feuer) : base(feuer)
        {
        }

        protected override float? CalcVerlust()
        {
            if (Feuer.Fav.IsTrue()) // OÖ Z 19a
                return base.CalcVerlust();
            if (Feuer.Brennstoffart == "F")
            {
                // A null Nennleistung_max fails < 50 and so gets 19, the same as a large boiler.
                if (Feuer.Nennleistung_max < 50) // OÖ Z 19
                    return Feuer.Beschickungsart == "A"
                        ? 19
                        : 20;
                else
                    return 19;
            }

            // Unlike Bgld this uses the IsTrue flags and no power threshold, and the boiler must
            // not also be flagged for heating.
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
                // The order matters in this branch. Non-"A" feeds are settled first: 3500 below
                // 50, 800 below 400, otherwise 250. An "A" feed then gets 1500 below 50 and 1000
                // at any larger or null power, with no 400 step.
                if (Feuer.Koeffizienten?.K1 >= 600005) // OÖ Z 20
                {
                    if (Feuer.Nennleistung_max < 50 && Feuer.Beschickungsart != "A")
                        return 3500;
                    if (Feuer.Nennleistung_max < 400 && Feuer.Beschickungsart != "A")
                        return 800;
                    if (Feuer.Beschickungsart != "A")
                        return 250;
                    if (Feuer.Nennleistung_max < 50)
                        return 1500;

                    return 1000;
                }

                // Worked example: feed "A" at 120 gives 800, and at null power both < tests fail,
                // giving 250.
                if (Feuer.Beschickungsart == "A")
                {
                    if (Feuer.Nennleistung_max < 50)
                        return 1500;

                    if (Feuer.Nennleistung_max < 400)
                        return 800;

                    return 250;
                }
                else
                {
                    if (Feuer.Nennleistung_max < 50)
                        return 3500;

                    if (Feuer.Nennleistung_max < 400)
                        return 800;

                    return 250;
                }
            }

            if (Feuer.Brennstoffart == "G") // OÖ ÖkB 32.4.1
            {
                // The test is strict, so exactly 1000 still gets 100.
                if (Feuer.Nennleistung_max > 1000)
                    return 80;

                return 100;
            }

            // Reached by every code other than "F" and "G", e.g. "Ö" with hot water only gets 200.
            if (Feuer.Warmwasser.IsTrue() && !Feuer.Heizung.IsTrue()) // OÖ ÖkB 32.4.1
            {
                return 200;
            }

            return 100;
        }

        protected override float? CalcNoxMg()
        {
            if (Feuer.Brennstoffart == "Ö")
            {
                // For "Ö": below 50 gives 0 and below 1000 gives 150. From 1000 on, K1 >= 700003
                // gives 450, and anything else gives 0, including a null Koeffizienten. A null
                // power fails both < tests and reaches the K1 check.
                if (Feuer.Nennleistung_max < 50)
                    return 0;

                if (Feuer.Nennleistung_max < 1000)
                    return 150;

                if (Feuer.Koeffizienten?.K1 >= 700003)
                    return 450;
                else
                    return 0;
            }

            if (Feuer.Brennstoffart == "G") // OÖ ÖkB 32.4.2
                return 200;

            // Every other code, including "F", gets 500.
            return 500;
        }

        protected override int? CalcRuss()
        {
            if (Feuer.Brennstoffart == "Ö")
                return 1;

            return null;
        }
    }
}
