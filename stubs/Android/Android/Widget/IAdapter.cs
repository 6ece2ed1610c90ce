// Stand-in for the Android platform (Android.Widget.IAdapter): no Android runs here; what an adapter view asks of its
// adapter to build its rows.
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);

        void RegisterDataSetObserver(DataSetObserver observer);

        void UnregisterDataSetObserver(DataSetObserver observer);
    }
}
