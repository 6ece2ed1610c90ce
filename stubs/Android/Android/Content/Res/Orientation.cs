// Stand-in for the Android platform (Android.Content.Res.Orientation): no Android runs here.
namespace Android.Content.Res
{
    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2
    }
}
