// Stand-in for the Android platform (Android.Widget.AbsListView): no Android runs here; the layout parameters of a list's
// or grid's rows (the list views themselves are ListView and GridView here).
namespace Android.Widget
{
    public static class AbsListView
    {
        public class LayoutParams : Android.Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}
