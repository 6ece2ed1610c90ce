// Stand-in for the Android platform (Android.Widget.BaseAdapter, drop-down rows): no Android runs here; a spinner's open
// list shows these rows, the adapter's plain rows unless it gives others.
using Android.Views;

namespace Android.Widget
{
    public abstract partial class BaseAdapter
    {
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
    }
}
