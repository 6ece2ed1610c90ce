using System;
using System.Linq;

namespace LorleVel
{
	// Erweiterungen der Befunde (Parser und ihre Datenmodule)
	public static partial class MhExtensions
	{
		// gleiche Buchstaben und Ziffern, ohne Beachtung der Groß-/Kleinschreibung (Tabellennamen der Vorlagen)
		public static bool EqualsAlpha(this string value, string other)
		{
			// Null equals only null.
			if (value == null || other == null)
				return value == other;
			// Only letters and digits count, so "Tab_1" equals "TAB 1".
			return new string(value.Where(char.IsLetterOrDigit).ToArray()).Equals(new string(other.Where(char.IsLetterOrDigit).ToArray()), StringComparison.OrdinalIgnoreCase);
		}
	}
}
