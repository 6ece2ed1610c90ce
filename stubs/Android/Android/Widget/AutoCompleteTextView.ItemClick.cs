// Stand-in for the Android platform (Android.Widget.AutoCompleteTextView, item click): no Android runs here; raised when
// one of the offered items is chosen.
using System;

namespace Android.Widget
{
    public partial class AutoCompleteTextView
    {
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
    }
}
