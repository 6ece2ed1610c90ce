// Stand-in for the Android platform (Android.Views.ViewStates): no Android runs here.
namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }
}
