/*
 * Holds one fuel's coefficient set. BrennstoffKoeffizientenLoader fills it by setting each
 * property from a KEY=value line whose upper-cased key matches the property's name. A property
 * with no line, or with a value that fails to parse, keeps its default of 0.
 */
using ValreVio;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class BrennstoffKoeffizienten
    {
        /// <summary>
        /// Kennung
        /// </summary>
        public string Kennung { get; set; }

        /// <summary>
        /// Typ des Brennstoffes fest/Öl/Gas
        /// </summary>
        public Brennstofftyp Typ { get; set; }

        /// <summary>
        /// Die Berechnungsformel für den Brennstoff (M7510-1, M7510-4, Siegert)
        /// </summary>
        public Berechnungsformel Formel { get; set; }
        public double K1 { get; set; }
        public double Hu { get; set; }
        public double HuB { get; set; }
        public double Vl { get; set; }
        public double VAtr { get; set; }
        public double Vw { get; set; }
        public double Co2Max { get; set; }
        public double A { get; set; }
        public double F1 { get; set; }
        public double F2 { get; set; }
        /// <summary>
        /// Read with int.Parse, so a decimal value such as 3.5 throws and leaves 0.
        /// </summary>
        public int O2Bezug { get; set; }
        public double A2 { get; set; }
        public double B { get; set; }
        public double F { get; set; }
    }
}
