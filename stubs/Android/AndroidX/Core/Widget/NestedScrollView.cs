// Stand-in for AndroidX.Core.Widget.NestedScrollView: no Android runs here; a frame around one child that scrolls
// (no layout pass runs here, so it shows its child whole).
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : this(context, null)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
