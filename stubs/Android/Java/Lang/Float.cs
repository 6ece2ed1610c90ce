// Stand-in for the Android platform (Java.Lang.Float.parseFloat): no Android runs here; a float written with a point,
// or NumberFormatException as Java throws it.
using System.Globalization;

namespace Java.Lang
{
    public static class Float
    {
        public static float ParseFloat(string s) =>
            float.TryParse(s?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : throw new NumberFormatException($"For input string: \"{s}\"");
    }
}
