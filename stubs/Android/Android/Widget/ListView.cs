// Stand-in for the Android platform (Android.Widget.ListView): no Android runs here; a list of its adapter's rows (all
// of them: nothing scrolls off a screen here; the row scrolled to the top is kept). In single choice mode one row is
// checked: by the code, or by a tap on the row.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ListView : AdapterView<IListAdapter>
    {
        public ListView(Context context) : this(context, null)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ChoiceMode ChoiceMode { get; set; }

        public int FirstVisiblePosition { get; private set; }

        internal int CheckedItemPosition { get; private set; } = InvalidPosition;

        public void SetSelection(int position) => SetSelectionFromTop(position, 0);

        public void SetSelectionFromTop(int position, int y)
        {
            if (Adapter != null && position >= 0 && position < Adapter.Count) FirstVisiblePosition = position;
        }

        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.None) return;
            if (value) CheckedItemPosition = position;
            else if (CheckedItemPosition == position) CheckedItemPosition = InvalidPosition;
        }

        internal override void BuildRows(IAdapter adapter)
        {
            base.BuildRows(adapter);
            int count = adapter?.Count ?? 0;
            if (CheckedItemPosition >= count) CheckedItemPosition = InvalidPosition;
            if (FirstVisiblePosition >= count) FirstVisiblePosition = 0;
        }

        // a tap on a row checks it in single choice mode, then goes to the item click handlers
        public override bool PerformItemClick(View view, int position, long id)
        {
            if (ChoiceMode == ChoiceMode.Single) CheckedItemPosition = position;
            return base.PerformItemClick(view, position, id);
        }
    }
}
