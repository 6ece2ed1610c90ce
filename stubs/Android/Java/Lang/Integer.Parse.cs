// Stand-in for the Android platform (Java.Lang.Integer.parseInt): no Android runs here; a decimal int, or
// NumberFormatException as Java throws it.
using System.Globalization;

namespace Java.Lang
{
    public sealed partial class Integer
    {
        /// <summary>
        /// Only ASCII digits parse here, whereas Java also takes other Unicode decimal digits.
        /// </summary>
        public static int ParseInt(string s) =>
            int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v) ? v : throw new NumberFormatException($"For input string: \"{s}\"");
    }
}
