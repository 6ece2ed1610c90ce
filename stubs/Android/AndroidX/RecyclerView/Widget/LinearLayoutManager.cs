// Stand-in for AndroidX (AndroidX.RecyclerView.Widget.LinearLayoutManager): no Android runs here; lays a recycler
// view's items out in a row or a column.
using Android.Content;

namespace AndroidX.RecyclerView.Widget
{
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            // Any orientation value is kept here, whereas AndroidX throws IllegalArgumentException
            // for anything but 0 and 1.
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        internal int Orientation { get; }

        internal bool ReverseLayout { get; }
    }
}
