// Stand-in for the Android platform (Android.Widget.AdapterView): no Android runs here; a view whose rows its adapter
// builds: one row a item, asked of the adapter anew whenever the adapter is set or its data changes.
using System;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int SelectedItemPosition { get; protected set; } = InvalidPosition;

        internal void BuildRows(IAdapter adapter)
        {
            RemoveAllViews();
            int count = adapter?.Count ?? 0;
            for (int i = 0; i < count; i++)
                AddView(adapter.GetView(i, null, this) ?? throw new InvalidOperationException($"{adapter.GetType().Name}.GetView returned no view for row {i}"));
            if (SelectedItemPosition >= count) SelectedItemPosition = count - 1;
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        readonly RowsObserver observer;
        T adapter;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            observer = new RowsObserver(this);
        }

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                BuildRows(adapter);
            }
        }

        sealed class RowsObserver : DataSetObserver
        {
            readonly AdapterView<T> view;

            public RowsObserver(AdapterView<T> view)
            {
                this.view = view;
            }

            public override void OnChanged() => view.BuildRows(view.adapter);
        }
    }
}
