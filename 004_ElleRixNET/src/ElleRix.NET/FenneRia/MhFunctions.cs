using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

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

		// Zeilen einer Textdatei
		public static List<string> ReadToList(this FileInfo fileInfo)
		{
			return new List<string>(File.ReadAllLines(fileInfo.FullName));
		}

		// Dateimuster mit * und ? als regulärer Ausdruck für den ganzen Namen
		public static string WildCardToRegular(string value)
		{
			return "^" + Regex.Escape(value).Replace("\\?", ".").Replace("\\*", ".*") + "$";
		}
	}
}
