// Stand-in for the Android platform (Android.Content.PM.ScreenOrientation): no Android runs here.
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
