// Stand-in for the Android platform (Android.Util.DisplayMetrics): no Android runs here; a display's size in pixels
// and its density (pixels to the dp).
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        internal DisplayMetrics(int widthPixels, int heightPixels, float density)
        {
            WidthPixels = widthPixels;
            HeightPixels = heightPixels;
            Density = density;
        }

        public int WidthPixels { get; }

        public int HeightPixels { get; }

        public float Density { get; }
    }
}
