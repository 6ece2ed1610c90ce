// Stand-in for AndroidX (the button of an action item on the action bar, androidx.appcompat.view.menu.ActionMenuItemView):
// no Android runs here; it has the item's id, title and enabled state.
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    internal sealed class ActionMenuItemView : TextView
    {
        public ActionMenuItemView(Context context, MenuItemImpl item) : base(context)
        {
            Id = item.ItemId;
            Text = item.Title;
            Enabled = item.IsEnabled;
        }
    }
}
