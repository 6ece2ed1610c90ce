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

        public void SetSelection(int position) =>
            SelectedItemPosition = Adapter != null && position >= 0 && position < Adapter.Count ? position : InvalidPosition;
    }
}
