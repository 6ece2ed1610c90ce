// Stand-in for the Android platform (Android.Widget.RadioGroup): no Android runs here; the row of radio buttons of
// which one is checked at a time.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public partial class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : this(context, null)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        // the id of the checked radio button, -1 if none is
        public int CheckedRadioButtonId
        {
            get
            {
                foreach (var child in Children)
                    if (child is RadioButton rb && rb.Checked) return rb.Id;
                return -1;
            }
        }

        // checks the radio button of that id (the others are unchecked); -1 unchecks all
        public void Check(int id)
        {
            // An id no button has unchecks all here; Android still reports that id as checked.
            foreach (var child in Children)
                if (child is RadioButton rb) rb.Checked = id != -1 && rb.Id == id;
        }
    }
}
