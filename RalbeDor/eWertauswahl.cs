namespace RalbeDor
{
	// welcher Messwert einer Feuerstätte angezeigt wird (Einstellung AuswahlMessdatum): der des Prüfdatums oder die fällige Messung
	public enum eWertauswahl
	{
		/// <summary>
		/// Stored in AuswahlMessdatum: 0 Pruefdatum, 1 Querysumme.
		/// </summary>
		Pruefdatum,
		Querysumme
	}
}
