using System.IO;

namespace LorleVel
{
	// Allgemeine Hilfsfunktionen
	public static class MhFunctions
	{
		// Ordneranteil eines Dateipfads
		public static string ExtractFilePath(string fileName)
		{
			return Path.GetDirectoryName(fileName) ?? "";
		}
	}
}
