// Stand-in for the Android platform (Android.Graphics.Drawables.Drawable, size): no Android runs here; a bitmap's own
// size, -1 for a drawable without one.
namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        public int IntrinsicWidth => this is BitmapDrawable { Bitmap: not null } b ? b.Bitmap.Width : -1;

        public int IntrinsicHeight => this is BitmapDrawable { Bitmap: not null } b ? b.Bitmap.Height : -1;
    }
}
