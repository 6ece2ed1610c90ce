// Stand-in for the Android platform (Android.Widget.ListView, redraw): no Android runs here; the rows are made anew
// from the adapter.
namespace Android.Widget
{
    public partial class ListView
    {
        public void InvalidateViews() => BuildRows(Adapter);
    }
}
