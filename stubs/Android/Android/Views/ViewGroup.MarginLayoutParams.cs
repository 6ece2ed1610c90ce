// Stand-in for the Android platform (Android.Views.ViewGroup.MarginLayoutParams): no Android runs here; layout
// parameters with the margin a child keeps from its parent's left edge (no layout pass runs here).
namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
        }
    }
}
