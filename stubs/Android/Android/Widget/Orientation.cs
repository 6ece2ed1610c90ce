// Stand-in for the Android platform (Android.Widget.Orientation): no Android runs here.
namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }
}
