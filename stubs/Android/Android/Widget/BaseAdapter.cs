// Stand-in for the Android platform (Android.Widget.BaseAdapter): no Android runs here; the adapter views that show
// it watch its data through NotifyDataSetChanged.
using System.Collections.Generic;
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        public abstract int Count { get; }

        public virtual int ViewTypeCount => 1;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position) => 0;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in observers.ToArray()) observer.OnChanged();
        }

        public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);

        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        // the item, as the platform holds a .NET object: it prints as the item does
        public override Java.Lang.Object GetItem(int position)
        {
            T item = this[position];
            return item == null ? null : item as Java.Lang.Object ?? new Android.Runtime.JavaObject(item);
        }
    }
}
