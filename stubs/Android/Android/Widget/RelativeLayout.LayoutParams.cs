// Stand-in for the Android platform (Android.Widget.RelativeLayout.LayoutParams): no Android runs here; the layout
// parameters of a child of a relative layout, with its margins.
using Android.Views;

namespace Android.Widget
{
    public partial class RelativeLayout
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}
