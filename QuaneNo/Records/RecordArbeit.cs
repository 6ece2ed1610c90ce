using System;
using MeldaVex.DBConnection;
using QuaneNo.Base;
using ValreVio;

namespace QuaneNo.Records
{
    /// <summary>
    /// Auftragsposition: Arbeit mit Preis, Zuschlag und Umsatzsteuer ihres Kontos
    /// </summary>
    public class RecordArbeit : EArbeit
    {
        #region Felder
        private float? ustproz;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Konto der Position (aus dem Join auf Kontoname)
        /// </summary>
        public EKontoname Kontonamedaten { get; private set; }

        /// <summary>
        /// Umsatzsteuer in Prozent: gesetzt oder die des Kontos
        /// </summary>
        public float? Ustproz
        {
            // A value set here wins, otherwise the Konto's rate applies. If both are null,
            // UstFaktor counts 0 %.
            get { return ustproz ?? Kontonamedaten?.Ust_proz; }
            set { ustproz = value; }
        }

        /// <summary>
        /// Id des Tarifs (nicht in der Tabelle Arbeit)
        /// </summary>
        public int? Tarifid { get; set; }

        /// <summary>
        /// die Position wird über ihren Bruttopreis gerechnet: Bruttopreise auf Cent gerundet
        /// </summary>
        public bool IsBrutto { get; set; }

        /// <summary>
        /// Einzelpreis ohne Zuschlag: Hauptleistung + Nebenleistung je Geschoß
        /// </summary>
        public double EinzelpreisOhneZuschlag
        {
            // Hlpreis 40, Nlpreis 5 and Gm 3 give 40 + 5 × 3 = 55.
            get { return (Hlpreis ?? 0.0) + (Nlpreis ?? 0.0) * (Gm ?? 0f); }
        }

        public double EinzelpreisOhneZuschlagBrutto
        {
            get
            {
                var brutto = EinzelpreisOhneZuschlag * UstFaktor;
                return IsBrutto ? Math.Round(brutto, 2) : brutto;
            }
        }

        public double? HlPreisBrutto
        {
            get
            {
                var brutto = Hlpreis * UstFaktor;
                return IsBrutto && brutto.HasValue ? Math.Round(brutto.Value, 2) : brutto;
            }
            // Stores the net price: 120 at 20 % sets Hlpreis to 100.
            set { Hlpreis = value / UstFaktor; }
        }

        public double Netto
        {
            get
            {
                // In brutto mode Netto is derived from the rounded Brutto, so Netto × UstFaktor
                // gives back exactly that Brutto. Example: 10 net at 20 % gives 12.00; Stk 3 gives
                // Brutto 36.00 and Netto 30.
                if (IsBrutto)
                    return Brutto / UstFaktor;
                return EinzelpreisOhneZuschlag * ZuschlagFaktor * (Stk ?? 0f);
            }
        }

        public double Brutto
        {
            get
            {
                if (IsBrutto)
                    return Math.Round(EinzelpreisOhneZuschlagBrutto * ZuschlagFaktor * (Stk ?? 0f), 2);
                // Net mode rounds only the total, not the unit price.
                return Math.Round(Netto * UstFaktor, 2);
            }
        }

        private double UstFaktor
        {
            get { return 1.0 + (Ustproz ?? 0f) / 100.0; }
        }

        private double ZuschlagFaktor
        {
            get { return 1.0 + (Zuschlag ?? 0f) / 100.0; }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// die Position über ihren Bruttopreis rechnen (für die Kassa: Einzelpreise brutto auf Cent)
        /// </summary>
        public void ConvertToBruttoPreis()
        {
            // One-way: nothing here resets IsBrutto to false.
            IsBrutto = true;
        }

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);
            // Only the sub record registered as KONTONAME supplies the Konto data.
            if (subRec is EKontoname && name.Equals("KONTONAME"))
                Kontonamedaten = (EKontoname)subRec;
        }
        #endregion
    }
}
