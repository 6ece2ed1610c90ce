// Stand-in for the Android platform (Android.Widget.AutoCompleteTextView, item selected): no Android runs here; Android
// tells it when an offered item is highlighted by keys or a trackball; this host has neither, a tap chooses (ItemClick).
using System;

namespace Android.Widget
{
    public partial class AutoCompleteTextView
    {
        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;
    }
}
