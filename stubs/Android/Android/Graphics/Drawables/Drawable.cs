// Stand-in for the Android platform (Android.Graphics.Drawables.Drawable): no Android runs here; what a view shows as
// its background or image, with its opacity (0 to 255).
namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
        internal int Alpha { get; private set; } = 255;

        public void SetAlpha(int alpha) => Alpha = alpha;
    }
}
