using MeldaVex.DBConnection;

namespace ValreVio
{
/// <summary>
/// Positionen für Rechnung, können Leistung sein oder Freitext
/// </summary>
    public class DiMuster_preis : DiId
    {
        /// <summary>
        /// Hängt zu Rechnung
        /// </summary>
        [DbProperty()]
        public int? Musterrechnung  { get; set; }

        /// <summary>
        /// Name des Conto
        /// </summary>
        [DbProperty()]
        public int? Kontoname  { get; set; }

        /// <summary>
        /// 0 Pflegeversicherung sonst Zuschüsse
        /// </summary>
        [DbProperty()]
        public short? Tariftyp  { get; set; }

        /// <summary>
        /// Bruttopreis in der Rechnung angeben
        /// </summary>
        [DbProperty()]
        public short? Isbrutto  { get; set; }

        /// <summary>
        /// StringKennung des Tariftextes
        /// </summary>
        [DbProperty()]
        public string Tarif  { get; set; }

        /// <summary>
        /// TarifBezeichnung
        /// </summary>
        [DbProperty()]
        public string Tarifbez  { get; set; }

        /// <summary>
        /// Detailtext zur Position
        /// </summary>
        [DbProperty()]
        public string Detailtext  { get; set; }

        /// <summary>
        /// Preis HV
        /// </summary>
        [DbProperty()]
        public double? Hlpreis  { get; set; }

        /// <summary>
        /// Preis NV
        /// </summary>
        [DbProperty()]
        public double? Nlpreis  { get; set; }

        /// <summary>
        /// Mindestpreis
        /// </summary>
        [DbProperty()]
        public double? Mindestpreis  { get; set; }

        /// <summary>
        /// Anzahl
        /// </summary>
        [DbProperty()]
        public float? Anzahl  { get; set; }

        /// <summary>
        /// Zuschlag auf Preis %-Zahl
        /// </summary>
        [DbProperty()]
        public float? Zuschlag  { get; set; }

        /// <summary>
        /// Stk
        /// </summary>
        [DbProperty()]
        public float? Stk  { get; set; }

        /// <summary>
        /// Gewicht
        /// </summary>
        [DbProperty()]
        public float? Gm  { get; set; }

        /// <summary>
        /// Einheit zum Hlpreis
        /// </summary>
        [DbProperty()]
        public string Einheithl  { get; set; }

        /// <summary>
        /// Einheit zum Nlpreis
        /// </summary>
        [DbProperty()]
        public string Einheitnl  { get; set; }

        /// <summary>
        /// Sortierfolge - Lauffelder
        /// </summary>
        [DbProperty()]
        public short? Lfdnr  { get; set; }

        /// <summary>
        /// Preis EK
        /// </summary>
        [DbProperty()]
        public double? Ekpreis  { get; set; }

        /// <summary>
        /// Nebenpreis EK
        /// </summary>
        [DbProperty()]
        public double? Eknebenpreis  { get; set; }

        /// <summary>
        /// Nullable int column read under LASTCHANGEID. EMuster_preis presets the prices,
        /// quantities and Lfdnr to zero but not this field, so a new position keeps null here.
        /// EMuster_preis defines no value check of its own, so any check on this or the other
        /// fields comes only from the base class.
        /// </summary>
        [DbProperty()]
        public int? Lastchangeid  { get; set; }

        /// <summary>
        /// Rechnungstext, der aus der Liste übernommen wird
        /// </summary>
        [DbProperty()]
        public string Rechnungstext  { get; set; }
    }
}
