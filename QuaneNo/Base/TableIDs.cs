namespace QuaneNo.Base
{
	/// <summary>
	/// Tabellennummern der Datenbank des Büros für die Tabellen der Anlagen. Die Nummern folgen dem Tabellennamen
	/// (ADRESSE 2, BEFUND 13, ERSCHWERNIS 22, FEUERSTAETTE 23 wie TablesFeuerstaette 1023, FIRMA 24);
	/// EMISSION liegt zwischen BEFUND und ERSCHWERNIS, unmittelbar vor ERSCHWERNIS.
	/// </summary>
	public enum TableIDs
	{
		/// <summary>
		/// ERSCHWERNIS, which falls between these two, gets 22 directly in TableFactoryLegacy.
		/// </summary>
		T_EMISSION = 21,
		T_FEUERSTAETTE = 23
	}
}
