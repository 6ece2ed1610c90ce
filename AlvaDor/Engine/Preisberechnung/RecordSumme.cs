/*
 * Holds a labelled row of monthly amounts, with Betrag[0] for January through Betrag[11] for
 * December, read through the named month properties. Any array assigned to Betrag must keep at
 * least twelve entries, or the later month getters throw.
 */
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Preisberechnung
{
    public class RecordSumme : RecordBase
    {
        public string Bezeichnung { get; set; }
        public double[] Betrag { get; set; } = new double[12];

        // calculated
        public double Jan => Betrag[0];
        public double Feb => Betrag[1];
        public double Mar => Betrag[2];
        public double Apr => Betrag[3];
        public double Mai => Betrag[4];
        public double Jun => Betrag[5];
        public double Jul => Betrag[6];
        public double Aug => Betrag[7];
        public double Sep => Betrag[8];
        public double Okt => Betrag[9];
        public double Nov => Betrag[10];
        public double Dez => Betrag[11];
    }
}
