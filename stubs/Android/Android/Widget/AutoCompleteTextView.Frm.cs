// Stand-in for the Android platform (Android.Widget.AutoCompleteTextView, selection in the drop-down): no Android runs
// here; the suggestion chosen is also the one selected in the drop-down list.
using System;

namespace Android.Widget
{
    public partial class AutoCompleteTextView
    {
        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;
    }
}
