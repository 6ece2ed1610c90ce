// Stand-in for the Android platform (Java.Lang.Short.parseShort): no Android runs here; a decimal short, or
// NumberFormatException as Java throws it.
using System.Globalization;

namespace Java.Lang
{
    public static class Short
    {
        /// <summary>
        /// Only ASCII digits parse here, whereas Java also takes other Unicode decimal digits.
        /// </summary>
        public static short ParseShort(string s) =>
            short.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out short v) ? v : throw new NumberFormatException($"Value out of range or no number: \"{s}\"");
    }
}
