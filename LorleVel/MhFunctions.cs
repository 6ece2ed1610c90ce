using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace LorleVel
{
	// Allgemeine Hilfsfunktionen
	public static partial class MhFunctions
	{
		// Ordneranteil eines Dateipfads
		public static string ExtractFilePath(string fileName)
		{
			// Path.GetDirectoryName returns null for a root or a null path; that becomes "".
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
			// "*.txt" becomes "^.*\.txt$"; every other character matches literally.
			return "^" + Regex.Escape(value).Replace("\\?", ".").Replace("\\*", ".*") + "$";
		}

		// Zahl am Anfang eines Texts und der Rest dahinter ("12a" -> 12, "a"); ohne Zahl: null und der Text
		public static void Str2NrUnit(string value, out int? number, out string unit)
		{
			number = null;
			unit = null;
			if (string.IsNullOrWhiteSpace(value))
				return;
			var text = value.Trim();
			var pos = 0;
			while (pos < text.Length && char.IsDigit(text[pos]))
				pos++;
			// A run of digits too long for int gives no number, and the whole text becomes the
			// unit.
			if (pos > 0 && int.TryParse(text.Substring(0, pos), out var n))
				number = n;
			else
				pos = 0;
			// "12 kg" gives 12 and "kg"; "12" gives 12 and a null unit.
			unit = pos < text.Length ? text.Substring(pos).Trim() : null;
		}

		// Eintrag Nummer index (ab 1) einer mit ';' getrennten Liste, fehlend ist ""
		public static string GetIndexString(string list, int index)
		{
			if (string.IsNullOrEmpty(list) || index < 1)
				return "";
			var items = list.Split(';');
			return index <= items.Length ? items[index - 1] : "";
		}
	}
}
