// Stand-in for the Android platform (Android.Widget.Spinner, drop-down rows): no Android runs here; the spinner's rows
// are those of its open list, which the adapter gives as drop-down rows.
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public partial class Spinner
    {
        internal override void BuildRows(IAdapter adapter) =>
            base.BuildRows(adapter is ISpinnerAdapter spinnerAdapter ? new DropDownRows(spinnerAdapter) : adapter);

        // the adapter's items, each row its drop-down row
        sealed class DropDownRows : IAdapter
        {
            readonly ISpinnerAdapter adapter;

            public DropDownRows(ISpinnerAdapter adapter)
            {
                this.adapter = adapter;
            }

            public int Count => adapter.Count;

            public Java.Lang.Object GetItem(int position) => adapter.GetItem(position);

            public long GetItemId(int position) => adapter.GetItemId(position);

            public View GetView(int position, View convertView, ViewGroup parent) => adapter.GetDropDownView(position, convertView, parent);

            public void RegisterDataSetObserver(DataSetObserver observer) => adapter.RegisterDataSetObserver(observer);

            public void UnregisterDataSetObserver(DataSetObserver observer) => adapter.UnregisterDataSetObserver(observer);
        }
    }
}
