// Stand-in for the Android platform (Android.Widget.TextView, font): no Android runs here; the text's font, its style
// and its paint flags (underlined, struck through).
using Android.Graphics;

namespace Android.Widget
{
    public partial class TextView
    {
        public Typeface Typeface { get; private set; }

        public PaintFlags PaintFlags { get; set; }

        // a style on a font of null is the default font with that style
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = new Typeface(style);
    }
}
