using MeldaVex.DBConnection;

namespace ValreVio
{
/// <summary>
/// Zeile wird für Vorgabe Rechnung verwendet
/// </summary>
    public class DiMusterrechnung : DiId
    {
        /// <summary>
        /// Bezeichnung zur Rechnung, wird vom Programm eingestellt
        /// </summary>
        [DbProperty()]
        public string Bezeichnung  { get; set; }

        /// <summary>
        /// Kurztext zur Rechnung
        /// </summary>
        [DbProperty()]
        public string Text  { get; set; }

        /// <summary>
        /// Fusstext zur Rechnung
        /// </summary>
        [DbProperty()]
        public string Fusstext  { get; set; }

        /// <summary>
        /// Additional text column, read as a string under BEITEXT.
        /// </summary>
        [DbProperty()]
        public string Beitext  { get; set; }

        /// <summary>
        /// Single-precision column. EMusterrechnung does not preset it, so it stays null on a new
        /// record.
        /// </summary>
        [DbProperty()]
        public float? Skonto  { get; set; }

        /// <summary>
        /// Ertragsgruppe
        /// </summary>
        [DbProperty()]
        public int? Ertragsgruppe  { get; set; }

        [DbProperty()]
        public int? Lastchangeid  { get; set; }
    }
}
