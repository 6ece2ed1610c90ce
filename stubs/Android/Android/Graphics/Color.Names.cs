// Stand-in for the Android platform (Android.Graphics.Color, Xamarin.Android's named colours and conversion): no Android
// runs here; the named colours with their values, and a colour as the int Android packs it in.
namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));

        public static Color DarkRed => new Color(unchecked((int)0xFF8B0000));

        public static Color DarkGreen => new Color(unchecked((int)0xFF006400));

        public static Color SaddleBrown => new Color(unchecked((int)0xFF8B4513));

        public static implicit operator int(Color color) => color.ToArgb();
    }
}
