// Stand-in for the Android platform (Android.Graphics.Drawables.Shapes.Shape): no Android runs here; the outline of a
// shape drawable.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }
}
