/*
 * Prices one tariff line month by month: Stk, GebZuschlag and Kehrart hold twelve entries, with
 * index 0 for January and 11 for December. The Jan to Dez values multiply the unit price from
 * Einzelpreis by that month's pieces, and Kehrpreis picks one month's unit price for billing.
 */
using System;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Preisberechnung
{
    public class RecordMonatspreise : RecordBase
    {
        public float[] Stk { get; } = new float[12];
        public string[] GebZuschlag { get; } = new string[12];
        public Kehrart[] Kehrart { get; } = new Kehrart[12];
        public string Bezeichnung { get; set; }
        public float Zuschlag { get; set; }
        public int Kontoname { get; set; }
        public Int16 Tariftyp { get; set; }
        public Single? Ustproz { get; set; }
        public string Tarif { get; set; }
        public Int32? TarifId { get; set; }
        public Int32? Kbid { get; set; }
        public bool Extra { get; set; }
        public string Einheit { get; set; }
        public double HlPreis { get; set; }
        public double NlPreis { get; set; }
        public double ZusatzPreis { get; set; }
        public double MindestPreis { get; set; }
        public float Gm { get; set; }
        public Int16 AbrMonat { get; set; }
        public Int16 Kehrmonat { get; set; }

        // calculated
        public double Jan => Nettopreis(0);
        public double Feb => Nettopreis(1);
        public double Mar => Nettopreis(2);
        public double Apr => Nettopreis(3);
        public double Mai => Nettopreis(4);
        public double Jun => Nettopreis(5);
        public double Jul => Nettopreis(6);
        public double Aug => Nettopreis(7);
        public double Sep => Nettopreis(8);
        public double Okt => Nettopreis(9);
        public double Nov => Nettopreis(10);
        public double Dez => Nettopreis(11);

        public double Einzelpreis(int index)
        {
            // A month with no pieces has no price, whatever the rates are.
            if (Stk[index] == 0.0)
                return 0.0;

            // MWSt holds the factor taken from Zuschlag: Zuschlag 20 gives 1.2.
            double MWSt = 1.0f + Zuschlag / 100.0f;
            // E.g. NlPreis 2, Gm 3, HlPreis 10, Zuschlag 20 gives (2 × 3 + 10) × 1.2 = 19.2.
            double e = (NlPreis * Gm + HlPreis) * MWSt;
            return e;
        }

        public double Nettopreis(int index)
        {
            // With the 19.2 above and Stk 2 this returns 38.4.
            return Einzelpreis(index) * Stk[index];
        }

        public double Kehrpreis(Int16 monat, bool proberechnung)
        {
            // Outside a trial calculation, months up to and including AbrMonat count as already
            // billed: AbrMonat 3 gives 0 for months 1 to 3.
            if (!proberechnung && AbrMonat >= monat)
                return 0.0;
            // monat is 1-based here. Month 0 falls back to Kehrmonat, which must then lie between
            // 1 and 12 for the array access to succeed.
            if (monat != 0)
                return Einzelpreis(monat - 1);
            else
                return Einzelpreis(Kehrmonat - 1);
        }
    }
}
