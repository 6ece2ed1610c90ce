using System.Linq;
using System.Text;

namespace LorleVel
{
	// Erweiterungen für die Kehrkennzeichen (ein Zeichen je Monat) und Ja/Nein-Felder
	public static partial class MhExtensions
	{
		// die Kehrkennzeichen der Datenbank; UserKehrstring führt an derselben Stelle das Zeichen des Anwenders,
		// an letzter Stelle das Zeichen für die gerade erfasste Kehrung
		private const string Kehrkennzeichen = "FTSOVG2HABCX";

		// J/N, T/F, 1/0, true/false
		public static bool IsTrue(this string value)
		{
			return value.ConvertObjectToBoolean();
		}

		// Text mit dem Zeichen c an der Stelle index
		public static string ChangeChar(this string value, char c, int index)
		{
			// Null, a negative index or one past the end returns the text unchanged; "abc" with
			// 'x' at 1 gives "axc".
			if (value == null || index < 0 || index >= value.Length)
				return value;
			var sb = new StringBuilder(value);
			sb[index] = c;
			return sb.ToString();
		}

		public static int CountChar(this string value, char c)
		{
			// Null counts as no occurrences.
			return value?.Count(p => p == c) ?? 0;
		}

		// Kehrkennzeichen der Datenbank als Zeichen des Anwenders
		public static char KonvertToUserChar(this char value, string userKehrstring)
		{
			var pos = Kehrkennzeichen.IndexOf(value);
			// Characters outside the database set pass through unchanged, and so do positions
			// beyond the end of a shorter user string.
			return pos >= 0 && userKehrstring != null && pos < userKehrstring.Length ? userKehrstring[pos] : value;
		}

		// Zeichen des Anwenders als Kehrkennzeichen der Datenbank
		public static char KonvertFromUserChar(this char value, string userKehrstring)
		{
			// A null user string or an unknown character leaves the character as it is; if a
			// character repeats, its first position wins.
			var pos = userKehrstring?.IndexOf(value) ?? -1;
			return pos >= 0 && pos < Kehrkennzeichen.Length ? Kehrkennzeichen[pos] : value;
		}

		// Kehrschema in den Zeichen des Anwenders; im Monat mon (Index, -1: keiner) steht eine vorgesehene Kehrung
		// ('T') als gerade erfasste Kehrung
		public static string KonvertToUserStr(this string value, string userKehrstring, short mon)
		{
			if (value == null)
				return null;
			var sb = new StringBuilder(value.Length);
			// Only a 'T' at index mon becomes 'X' before conversion; mon = -1 never matches an
			// index.
			for (var i = 0; i < value.Length; i++)
				sb.Append((i == mon && value[i] == 'T' ? 'X' : value[i]).KonvertToUserChar(userKehrstring));
			return sb.ToString();
		}
	}
}
