// Stand-in for the Android platform (Android.Graphics.Drawables.BitmapDrawable, with resources): no Android runs here;
// the display's density of the resources scales nothing on this screen.
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public partial class BitmapDrawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) : this(bitmap)
        {
        }
    }
}
