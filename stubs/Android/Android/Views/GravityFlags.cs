// Stand-in for the Android platform (Android.Views.GravityFlags): no Android runs here.
namespace Android.Views
{
    public enum GravityFlags
    {
        Center = 17,
        Right = 5,
        CenterVertical = 16
    }
}
