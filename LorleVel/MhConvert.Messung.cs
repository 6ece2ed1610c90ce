using System.Globalization;

namespace LorleVel
{
	// Umwandlungen von Texten in Zahlen
	public static partial class MhConvert
	{
		// Zahl mit Dezimalpunkt, wie sie die Messgeräte liefern
		public static float ToFloatInvariantCulture(this string value)
		{
			// Only '.' is a decimal point here: "12,5" throws FormatException, and null throws as
			// well.
			return float.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
