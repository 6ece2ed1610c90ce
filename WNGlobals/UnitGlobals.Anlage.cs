namespace WNGlobals
{
	public static partial class UnitGlobals
	{
		// Werte der Auswahlfelder (Radiobuttons) von Feuerstätte und Messung: je Button die Werte, die ihn wählen,
		// der erste wird beim Wählen gespeichert

		/// <summary>
		/// ja / nein
		/// </summary>
		public static readonly string[][] BOOLJN = { new[] { "J" }, new[] { "N" } };

		/// <summary>
		/// ja / nein / nicht vorhanden (unbestimmt)
		/// </summary>
		public static readonly string[][] BOOLX = { new[] { "J" }, new[] { "N" }, new[] { "X" } };

		/// <summary>
		/// Aggregatzustand des Brennstoffs: fest, Gas, Öl, frei (ohne Brennstoff), unbekannt
		/// </summary>
		public static readonly string[][] BRENNSTOFFARTEN = { new[] { "F" }, new[] { "G" }, new[] { "Ö", "O" }, new[] { "-" }, new[] { "U", "" } };

		/// <summary>
		/// Beschickung fester Brennstoffe: manuell, automatisch
		/// </summary>
		public static readonly string[][] BESCHICKUNGSARTEN = { new[] { "M", "K" }, new[] { "A" } };

		/// <summary>
		/// Messintervall in Monaten: 12, 24, 36, nicht messpflichtig
		/// </summary>
		public static readonly int[][] MESSINTERVALL = { new[] { 12 }, new[] { 24 }, new[] { 36 }, new[] { 0 } };

		/// <summary>
		/// Brennertyp: Gebläsebrenner, atmosphärischer Brenner, Brennwertgerät
		/// </summary>
		public static readonly string[][] BRENNERTYPEN = { new[] { "G" }, new[] { "A" }, new[] { "B" } };

		/// <summary>
		/// Betriebsweise des Brenners: einstufig, mehrstufig, modulierend
		/// </summary>
		public static readonly string[][] BRENNERBETRIEBSWEISE = { new[] { "E" }, new[] { "M" }, new[] { "O" } };

		/// <summary>
		/// Status der Anlage (0 bis 8)
		/// </summary>
		public static readonly string[][] ANLAGENSTATUS =
		{
			new[] { "0" }, new[] { "1" }, new[] { "2" }, new[] { "3" }, new[] { "4" }, new[] { "5" }, new[] { "6" }, new[] { "7" }, new[] { "8" }
		};
	}
}
