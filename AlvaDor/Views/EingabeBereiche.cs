namespace AlvaDor.Views
{
	/// <summary>
	/// Bereiche der Eingabevorschläge (Tabelle EINGABE, Spalte TYP), die DataModul.GetEingabeAuswahl liefert;
	/// DataModul lädt die Vorschläge mit Typ 11 und ab 500 (TablesLogin)
	/// </summary>
	public static class EingabeBereiche
	{
		/// <summary>
		/// Bemerkungen auf dem Bericht (ActEditBemerkung, zur Unterschrift)
		/// </summary>
		public const int BemerkungAufBericht = 500;
	}
}
