// Stand-in for the Android platform (Android.Graphics.Color, named colours): no Android runs here; Xamarin.Android's
// named colours used by the app.
namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));
    }
}
