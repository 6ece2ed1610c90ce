// Stand-in for the Android platform (Android.Widget.AdapterView): no Android runs here; a view whose rows its adapter
// builds: one row a item, asked of the adapter anew whenever its data changes, and, as Android does, at the layout pass
// after the code that set the adapter (an activity's OnCreate, at whose end the pass is posted). A tap on a row
// is an item click; a change of the selected row is told to ItemSelected after the code that made it (as Android does
// on its next layout), the first row too once there is one.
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

        int selectedItemPosition = InvalidPosition;
        int reportedPosition = InvalidPosition;
        bool selectionPosted;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int SelectedItemPosition
        {
            get => selectedItemPosition;
            protected set
            {
                selectedItemPosition = value;
                if (selectionPosted) return;
                selectionPosted = true;
                Android.App.ActivityManager.Post(ReportSelection);
            }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var handler = ItemClick;
            if (handler == null) return false;
            handler(this, new ItemClickEventArgs(position));
            return true;
        }

        void ReportSelection()
        {
            selectionPosted = false;
            if (selectedItemPosition == reportedPosition || selectedItemPosition == InvalidPosition) return;
            reportedPosition = selectedItemPosition;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(reportedPosition));
        }

        // the adapter the rows were built from
        internal IAdapter RowsAdapter { get; private set; }

        IAdapter layoutAdapter;
        bool layoutRequested;

        // the rows of the adapter are built at the next layout pass
        internal void RequestRows(IAdapter adapter)
        {
            layoutAdapter = adapter;
            if (layoutRequested) return;
            layoutRequested = true;
            Android.App.ActivityManager.Post(LayoutRows);
        }

        // the layout pass: the rows of an adapter set since the last pass are built
        internal void LayoutRows()
        {
            if (layoutRequested) BuildRows(layoutAdapter);
        }

        internal virtual void BuildRows(IAdapter adapter)
        {
            layoutRequested = false;
            RowsAdapter = adapter;
            RemoveAllViews();
            int count = adapter?.Count ?? 0;
            for (int i = 0; i < count; i++)
                AddView(adapter.GetView(i, null, this) ?? throw new InvalidOperationException($"{adapter.GetType().Name}.GetView returned no view for row {i}"));
            if (SelectedItemPosition >= count) SelectedItemPosition = count - 1;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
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
                RequestRows(adapter);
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
