/*
 * Holds a main price, a side price and the multiplier Gm, named like the fields RecordMonatspreise
 * combines as NlPreis × Gm + HlPreis; the parameterless constructor sets all three to zero.
 */
namespace AlvaDor.Engine.Preisberechnung
{
    public class TarifBetrag
    {
        public TarifBetrag(double hauptBetrag, double nebenbetrag, float gm)
        {
            HlPreis = hauptBetrag;
            NlPreis = nebenbetrag;
            Gm = gm;
        }
        public TarifBetrag()
        {
            HlPreis = 0.0;
            NlPreis = 0.0;
            Gm = 0.0f;
        }

        public double HlPreis { get; set; }
        public double NlPreis { get; set; }
        public float Gm { get; set; }
    }
}
