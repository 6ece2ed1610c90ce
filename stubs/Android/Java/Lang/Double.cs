// Stand-in for the Android platform (Java.Lang.Double.parseDouble): no Android runs here; a double written with a
// point, or NumberFormatException as Java throws it.
using System.Globalization;

namespace Java.Lang
{
    public static class Double
    {
        public static double ParseDouble(string s) =>
            double.TryParse(s?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : throw new NumberFormatException($"For input string: \"{s}\"");
    }
}
