// Stand-in for AndroidX (AndroidX.AppCompat.Widget.AppCompatImageButton): no Android runs here; an image button.
using Android.Content;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatImageButton : Android.Widget.ImageButton
    {
        public AppCompatImageButton(Context context) : this(context, null)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
