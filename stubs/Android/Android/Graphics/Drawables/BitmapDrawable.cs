// Stand-in for the Android platform (Android.Graphics.Drawables.BitmapDrawable): no Android runs here; a bitmap to show.
namespace Android.Graphics.Drawables
{
    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
    }
}
