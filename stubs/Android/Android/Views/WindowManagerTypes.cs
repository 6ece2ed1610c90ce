// Stand-in for the Android platform (Android.Views.WindowManagerTypes): no Android runs here.
namespace Android.Views
{
    public enum WindowManagerTypes
    {
        Application = 2,
        Phone = 2002,
        Toast = 2005
    }
}
