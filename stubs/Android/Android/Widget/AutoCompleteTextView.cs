// Stand-in for the Android platform (Android.Widget.AutoCompleteTextView): no Android runs here; a text field that,
// once Threshold characters are typed, filters its adapter by the text and offers the matching items; choosing one
// puts its text into the field.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public partial class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : this(context, null)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TextChanged += (s, e) =>
            {
                if (Adapter is IFilterable f && f.Filter != null && (Text?.Length ?? 0) >= Threshold)
                    f.Filter.InvokeFilter(new Java.Lang.String(Text));
            };
        }

        public int Threshold { get; set; } = 2;

        public IListAdapter Adapter { get; set; }

        // the items offered for the text typed so far
        public int SuggestionCount => (Text?.Length ?? 0) >= Threshold ? Adapter?.Count ?? 0 : 0;

        public void ChooseSuggestion(int position)
        {
            Text = Adapter.GetItem(position)?.ToString();
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(position));
        }
    }
}
