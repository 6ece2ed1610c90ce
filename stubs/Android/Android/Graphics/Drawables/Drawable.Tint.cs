// Stand-in for the Android platform (Android.Graphics.Drawables.Drawable, tint): no Android runs here; the colour the
// drawable is tinted with.
namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        internal int? Tint { get; private set; }

        public void SetTint(int tintColor) => Tint = tintColor;
    }
}
