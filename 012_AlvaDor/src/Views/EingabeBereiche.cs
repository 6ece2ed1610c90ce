namespace AlvaDor.Views
{
	/// <summary>
	/// Bereiche der Eingabevorschläge (Tabelle EINGABE, Spalte TYP), die DataModul.GetEingabeAuswahl liefert
	/// </summary>
	public static class EingabeBereiche
	{
		/// <summary>
		/// Bemerkungen auf dem Bericht (ActEditBemerkung, zur Unterschrift)
		/// </summary>
		public const int BemerkungAufBericht = 2;
	}
}
