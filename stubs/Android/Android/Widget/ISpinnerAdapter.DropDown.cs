// Stand-in for the Android platform (Android.Widget.ISpinnerAdapter, drop-down rows): no Android runs here; the row an
// adapter gives for the spinner's open list.
using Android.Views;

namespace Android.Widget
{
    public partial interface ISpinnerAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }
}
