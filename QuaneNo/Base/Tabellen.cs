namespace QuaneNo.Base
{
	/// <summary>
	/// Tabellennummern der Datenbank des Büros (wie TableFactoryLegacy sie vergibt), unter denen Änderungen protokolliert werden
	/// </summary>
	public enum Tabellen
	{
		/// <summary>
		/// Values are the office database's table numbers; keep them unchanged.
		/// </summary>
		Auftrag = 86,
		Arbeit = 87
	}
}
