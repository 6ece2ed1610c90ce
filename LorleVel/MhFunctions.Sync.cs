using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LorleVel
{
	// Hilfsfunktionen des Datenabgleichs
	public static partial class MhFunctions
	{
		// Schreibt den Text in die Datei (ersetzt sie), ohne Angabe in UTF-8
		public static void SaveToFile(string content, string fileName, Encoding encoding = null)
		{
			File.WriteAllText(fileName, content ?? "", encoding ?? new UTF8Encoding(false));
		}

		// Versionsnummer "3.5.10" als Zahl 30510 (Haupt * 10000 + Neben * 100 + Revision), zum Vergleichen
		public static int GetVersionNumber(string version)
		{
			// Non-numeric parts count as 0, and parts past the third are ignored. Each part must
			// stay below 100, since "1.100.0" gives 20000, the same as "2.0.0".
			var parts = (version ?? "").Split('.').Select(p => int.TryParse(p.Trim(), out var n) ? n : 0).ToList();
			while (parts.Count < 3)
				parts.Add(0);
			return parts[0] * 10000 + parts[1] * 100 + parts[2];
		}

		// Der Text endet mit dem Trennzeichen
		public static string EnsureDelimiter(string value, string delimiter)
		{
			// value must not be null.
			return value.EndsWith(delimiter) ? value : value + delimiter;
		}
	}
}
