// Stand-in for the Android platform (Android.Widget.ImageButton): no Android runs here; an image to tap.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : this(context, null)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
