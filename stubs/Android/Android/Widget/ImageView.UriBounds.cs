// Stand-in for the Android platform (Android.Widget.ImageView, form pictures): no Android runs here; an image from a
// file's uri, and whether the view fits its bounds to the image, kept as the code sets it.
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public partial class ImageView
    {
        public bool AdjustViewBounds { get; private set; }

        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

        /// <summary>
        /// Only a file path loads here; Android also opens content and resource uris.
        /// </summary>
        public void SetImageURI(Android.Net.Uri uri) => Drawable = uri == null ? null : new BitmapDrawable(BitmapFactory.DecodeFile(uri.Path));
    }
}
