// Stand-in for the Android platform (Android.Graphics.Typeface): no Android runs here; a font with its style.
namespace Android.Graphics
{
    public class Typeface : Java.Lang.Object
    {
        public Typeface(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }
}
