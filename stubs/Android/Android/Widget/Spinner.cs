// Stand-in for the Android platform (Android.Widget.Spinner): no Android runs here; it shows the row of its selected
// item, the first one once it has an adapter with items.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public partial class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : this(context, null)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override ISpinnerAdapter Adapter
        {
            get => base.Adapter;
            set
            {
                base.Adapter = value;
                SelectedItemPosition = value != null && value.Count > 0 ? 0 : InvalidPosition;
            }
        }

        // A position outside the adapter leaves the selection as it is, as the platform's layout pass does.
        public void SetSelection(int position)
        {
            if (Adapter != null && position >= 0 && position < Adapter.Count)
                SelectedItemPosition = position;
        }
    }
}
