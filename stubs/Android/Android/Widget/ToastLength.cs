// Stand-in for the Android platform (Android.Widget.ToastLength): no Android runs here.
namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
