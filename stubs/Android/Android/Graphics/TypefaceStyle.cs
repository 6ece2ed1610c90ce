// Stand-in for the Android platform (Android.Graphics.TypefaceStyle): no Android runs here; the style of a text's font.
namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }
}
