// Stand-in for the Android platform (Android.Widget.RelativeLayout): no Android runs here; a view group whose children
// are placed relative to each other (no layout pass runs here).
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : this(context, null)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
