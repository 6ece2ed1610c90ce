// Stand-in for AndroidX (AndroidX.AppCompat.Widget.SearchView): no Android runs here; a search field (as a menu item's
// action view): its query, told to its listener as it changes and when it is submitted.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class SearchView : LinearLayout
    {
        IOnQueryTextListener listener;

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal string Query { get; private set; } = "";

        internal bool HasFocus { get; private set; }

        public void SetOnQueryTextListener(IOnQueryTextListener listener) => this.listener = listener;

        // the query as the user types it (submit: and presses search)
        internal void SetQuery(string query, bool submit)
        {
            HasFocus = true;
            if (query != Query)
            {
                Query = query;
                listener?.OnQueryTextChange(query);
            }
            // Unlike AndroidX, this stub submits a blank query too.
            if (submit) listener?.OnQueryTextSubmit(query);
        }

        public void ClearFocus() => HasFocus = false;

        public interface IOnQueryTextListener
        {
            bool OnQueryTextChange(string newText);

            bool OnQueryTextSubmit(string query);
        }
    }
}
