using System.IO;
using System.Text;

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

		// Vergleich zweier Werte, null == null
		public static bool IsEqual(object value, object other)
		{
			return value.IsEqual(other);
		}

		// Bytefolge als UTF-8-Text
		public static string ByteArrayToString(byte[] data)
		{
			return data == null ? null : Encoding.UTF8.GetString(data);
		}
	}
}
