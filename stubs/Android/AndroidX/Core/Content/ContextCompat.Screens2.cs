// Stand-in for AndroidX (AndroidX.Core.Content.ContextCompat): no Android runs here; a drawable of the app's
// resources, known by its Resource.Drawable id.
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public static partial class ContextCompat
    {
        public static Drawable GetDrawable(Context context, int id) => new ResourceDrawable(id);
    }
}
