// Stand-in for the Android platform (Android.Widget.LinearLayout.LayoutParams, margins and weight): no Android runs
// here; the margins a child keeps and its share of the free space, kept as the code sets them (no layout pass runs).
namespace Android.Widget
{
    public partial class LinearLayout
    {
        public new partial class LayoutParams
        {
            public LayoutParams(int width, int height, float weight) : this(width, height)
            {
                Weight = weight;
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public float Weight { get; set; }
        }
    }
}
