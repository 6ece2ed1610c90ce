// Stand-in for the Android platform (Android.Widget.LinearLayout): no Android runs here; its orientation comes from
// android:orientation (horizontal unless it says vertical).
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : this(context, null)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (XmlAttributeSet.Android(attrs, "orientation") == "vertical") Orientation = Orientation.Vertical;
        }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        public GravityFlags Gravity { get; private set; }

        /// <summary>
        /// The gravity is stored as given; Android adds start and top when no horizontal or
        /// vertical gravity is set.
        /// </summary>
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            var @params = base.GenerateLayoutParams(attrs);
            // android:layout_weight and android:layout_gravity are dropped here; Android reads
            // both.
            return new LayoutParams(@params.Width, @params.Height);
        }

        // a child without layout parameters fills the width of a vertical layout
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Vertical
                ? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                : new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public new partial class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }
}
