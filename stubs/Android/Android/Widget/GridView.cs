// Stand-in for the Android platform (Android.Widget.GridView): no Android runs here; its adapter's rows (cells), all of
// them, in order: the columns are only a matter of drawing.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class GridView : AdapterView<IListAdapter>
    {
        public GridView(Context context) : this(context, null)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
