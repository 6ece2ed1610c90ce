// Stand-in for the Android platform (Android.Widget.RadioButton): no Android runs here; a tap checks it (never
// unchecks it), and the other radio buttons of its RadioGroup are unchecked.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : this(context, null)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override void Toggle()
        {
            if (Checked) return;
            Checked = true;
            if (ParentGroup is RadioGroup group)
                foreach (var child in group.Children)
                    if (child != this && child is RadioButton other) other.Checked = false;
        }
    }
}
