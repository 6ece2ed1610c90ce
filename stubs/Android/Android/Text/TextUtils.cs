// Stand-in for the Android platform (Android.Text.TextUtils): no Android runs here; where a text too long for its
// view is cut off.
namespace Android.Text
{
    public static class TextUtils
    {
        public enum TruncateAt
        {
            Start,
            Middle,
            End,
            Marquee
        }
    }
}
