// Stand-in for the Android platform (Android.Widget.EditText): no Android runs here; a text view the user types into.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public partial class EditText : TextView
    {
        public EditText(Context context) : this(context, null)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
