// Stand-in for the Android platform (Android.Widget.ImageView): no Android runs here; a view showing an image, known
// by the app's drawable resource it was set to.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ImageView : View
    {
        public ImageView(Context context) : this(context, null)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId) => Drawable = new ResourceDrawable(resId);

        public void SetImageBitmap(Bitmap bm) => Drawable = new BitmapDrawable(bm);
    }
}
