// Stand-in for the Android platform (Android.Widget.CheckBox): no Android runs here.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : this(context, null)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
