using System;
using System.Globalization;
using System.Text;

namespace LorleVel
{
	// Kalenderwochen der Terminauswahl und gruppierte Anzeige von Kennungen
	public static partial class WNExtensions
	{
		// Montag der ISO-Kalenderwoche week im Jahr year
		public static DateTime FirstDateOfIsoWeek(int year, int week)
		{
			// Week 1 of an ISO year can start in December of the year before. week is not range
			// checked: 0 gives the Monday before week 1.
			return ISOWeek.ToDateTime(year, 1, DayOfWeek.Monday).AddDays(7 * (week - 1));
		}

		// Text in Gruppen zu size Zeichen, durch Leerzeichen getrennt (Geräte-Id)
		public static string GroupString(this string value, int size)
		{
			if (string.IsNullOrEmpty(value) || size <= 0)
				return value;
			var sb = new StringBuilder();
			for (int i = 0; i < value.Length; i += size)
			{
				if (sb.Length > 0)
					sb.Append(' ');
				// The last group may be shorter: "ABCDEFG" with size 3 gives "ABC DEF G".
				sb.Append(value, i, Math.Min(size, value.Length - i));
			}
			return sb.ToString();
		}
	}
}
