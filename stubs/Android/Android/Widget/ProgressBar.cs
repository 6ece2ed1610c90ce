// Stand-in for the Android platform (Android.Widget.ProgressBar): no Android runs here.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ProgressBar : View
    {
        public ProgressBar(Context context) : this(context, null)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Indeterminate { get; set; }
    }
}
