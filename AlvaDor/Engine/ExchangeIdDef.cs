namespace AlvaDor.Engine
{
	/// <summary>
	/// Meldungen zum Datenaustausch, auf die die Datenmodule neu laden
	/// </summary>
	public enum ExchangeIdDef
	{
		// neue Daten in der Datenbank (wie DataModulBase: 3001 lädt die Tabellen neu), die Suchliste wird neu geladen
		MD_SEARCHLIST = 3001
	}
}
