// Stand-in for the Android platform (Android.Widget.Button): no Android runs here.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public partial class Button : TextView
    {
        public Button(Context context) : this(context, null)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
