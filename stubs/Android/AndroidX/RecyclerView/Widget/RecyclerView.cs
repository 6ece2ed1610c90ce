// Stand-in for AndroidX (AndroidX.RecyclerView.Widget.RecyclerView): no Android runs here; a list of its adapter's
// items, each shown by a view holder that the adapter makes and binds (all items: nothing scrolls off a screen here;
// the position scrolled to is kept). A change the adapter is told of binds anew.
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        Adapter adapter;

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        // the adapter's changes do not change the view's size
        public bool HasFixedSize { get; set; }

        internal LayoutManager Layout { get; private set; }

        internal int ScrolledPosition { get; private set; }

        public void SetLayoutManager(LayoutManager layout) => Layout = layout;

        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null) this.adapter.Views.Remove(this);
            this.adapter = adapter;
            adapter?.Views.Add(this);
            // Holders are made and bound here even when no layout manager is set, whereas AndroidX
            // lays out no items until it has one.
            Rebuild();
        }

        public void ScrollToPosition(int position) => ScrolledPosition = position;

        // every item gets a holder of its own (the adapter has one view type) and is bound
        void Rebuild()
        {
            RemoveAllViews();
            holders.Clear();
            for (int position = 0; position < (adapter?.ItemCount ?? 0); position++)
            {
                var holder = adapter.OnCreateViewHolder(this, 0);
                holders.Add(holder);
                adapter.OnBindViewHolder(holder, position);
                AddView(holder.ItemView);
            }
        }

        void Rebind(int position)
        {
            if (position >= 0 && position < holders.Count) adapter.OnBindViewHolder(holders[position], position);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal List<RecyclerView> Views { get; } = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged()
            {
                foreach (var view in Views) view.Rebuild();
            }

            public void NotifyItemChanged(int position)
            {
                foreach (var view in Views) view.Rebind(position);
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }
}
