namespace AlvaDor.Views
{
	/// <summary>
	/// Aktionen und Änderungen der Fotoliste: ein Foto, dessen Datei fehlt, beim Büro anfordern (HandleAction),
	/// und die Meldung der Befunde, dass ein Foto gespeichert oder geladen ist (OnDataChange)
	/// </summary>
	public enum FSAction
	{
		/// <summary>
		/// The receivers compare these as numbers, so changing a value breaks the match.
		/// </summary>
		em_ImgLoaded = 520,
		em_ListeImg = 521
	}
}
