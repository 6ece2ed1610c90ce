using MeldaVex.GZip;

namespace LorleVel
{
	// Anmeldedaten und Datei der Datenbank
	public class DbParams : AccountParams
	{
		public string DbFile { get; set; }

		// neue Datenbank beim nächsten Start prüfen
		public bool CheckDbFile { get; set; }

		public bool DatabaseInPreparation { get; set; }
	}
}
