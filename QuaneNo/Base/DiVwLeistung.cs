/*
 * Describes one database row as a plain data item: each public property is marked as a column
 * through DbProperty, and the Id comes from the DiId base. It holds no logic of its own; other
 * code reads and writes these properties.
 */
using System;

using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
    public class DiVwLeistung : DiId
    {
        /// <summary>
        /// Nullable, so it can hold null as well as a number; the same holds for every Int16?,
        /// Single?, Double? and DateTime? property below.
        /// </summary>
        [DbProperty]
        public int? Kbid { get; set; }
        
		/// <summary>
		/// Int16? limits the value to -32768 through 32767; Jahresmodus, Jahrnext, Lfdnr and
		/// Abrstatus share that range.
		/// </summary>
		[DbProperty]		
		public Int16? Jahr { get; set; }
		
        [DbProperty]
        public string Tarif { get; set; }
		
        [DbProperty]
        public string Kehrung { get; set; }
		
        [DbProperty]
        public string Mitarbeiter { get; set; }
		
        [DbProperty]
        public string Plantag { get; set; }
		
        [DbProperty]
        public string Kehrtag { get; set; }
		
        [DbProperty]
        public string Versuche { get; set; }
		
        /// <summary>
        /// One of only two properties whose DbProperty names DataBaseTypes.Bool, the other being
        /// Geloescht; as a non-nullable bool it defaults to false.
        /// </summary>
        [DbProperty(DataBaseTypes.Bool)]		
		public bool Aktiviert { get; set; }
		
        [DbProperty]
        public string Kehrinfo { get; set; }
		
        [DbProperty]
        public int? Route { get; set; }
		
        [DbProperty]
        public string Planmitarbeiter { get; set; }
		
        [DbProperty]
        public string Objekt { get; set; }
		
        [DbProperty]
        public string Rauchfang { get; set; }
		
        [DbProperty]
        public string Feuerstaette { get; set; }
		
        [DbProperty]
        public string Tarifplan { get; set; }
		
        [DbProperty]
        public string Kunde { get; set; }
		
		[DbProperty]		
		public Int16? Jahresmodus { get; set; }
		
		[DbProperty]		
		public Int16? Jahrnext { get; set; }
		
        [DbProperty]
        public string Jahresplankehrung { get; set; }
		
        [DbProperty]
        public string Kehrungplan { get; set; }
		
        [DbProperty]
        public int? Parteiid { get; set; }
		
		[DbProperty]		
		public Int16? Lfdnr { get; set; }
		
        [DbProperty]
        public string Erschwernis { get; set; }
		
        [DbProperty]
        public string Brennstoff { get; set; }
		
        [DbProperty]
        public string Text { get; set; }
		
		/// <summary>
		/// Stk, Gm, Zuschlag and Gebzuschlag are single-precision floats, while Pauschale is a
		/// Double, so mixed arithmetic among them widens to double.
		/// </summary>
		[DbProperty]		
		public Single? Stk { get; set; }
		
		[DbProperty]		
		public Single? Gm { get; set; }
		
		[DbProperty]		
		public Double? Pauschale { get; set; }
		
		[DbProperty]		
		public Single? Zuschlag { get; set; }
		
		[DbProperty]		
		public Single? Gebzuschlag { get; set; }
		
        [DbProperty]
        public string Bezeichnung { get; set; }
		
        /// <summary>
        /// Sortfang and Sortfeuer are the only properties with ReadOnly = true on their DbProperty;
        /// keep that flag on both when editing them, since it sets them apart from every other
        /// column here.
        /// </summary>
        [DbProperty(ReadOnly = true)]
        public string Sortfang { get; set; }
		
        [DbProperty(ReadOnly = true)]
        public string Sortfeuer { get; set; }
		
        [DbProperty(DataBaseTypes.Bool)]
        public bool Geloescht { get; set; }
		
        [DbProperty]
        public string Rechnungstext { get; set; }
		
        [DbProperty]
        public string Extra { get; set; }
		
		[DbProperty]		
		public DateTime? Letztekehrung { get; set; }
		
		[DbProperty]		
		public Int16? Abrstatus { get; set; }
		
        [DbProperty]
        public string Gruppe { get; set; }
		
        [DbProperty]
        public string Kurztext { get; set; }
		
        [DbProperty]
        public string Textfeld1 { get; set; }
		
        [DbProperty]
        public string Textfeld2 { get; set; }
		
        [DbProperty]
        public string Textfeld3 { get; set; }
		
        [DbProperty]
        public string Zusatzinfo { get; set; }
		
        [DbProperty]
        public string Anmerkung { get; set; }
		
        [DbProperty]
        public string Verbergen { get; set; }
    }
}
