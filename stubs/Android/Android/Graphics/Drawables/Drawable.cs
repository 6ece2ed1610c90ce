// Stand-in for the Android platform (Android.Graphics.Drawables.Drawable): no Android runs here; what a view shows as
// its background.
namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
    }
}
