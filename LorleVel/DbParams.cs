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

		public override void Clone(AccountParams source)
		{
			base.Clone(source);
			// Only DbFile is taken over here; CheckDbFile and DatabaseInPreparation keep their
			// current values.
			if (source is DbParams db)
				DbFile = db.DbFile;
		}
	}
}
