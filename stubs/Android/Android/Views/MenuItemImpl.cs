// Stand-in for the Android platform (the item behind Android.Views.IMenuItem): no Android runs here; an item as its
// menu XML gives it, with the state the app sets: enabled, visible, and whether the action bar shows it as a button
// (app:showAsAction always or ifRoom; room is always found here) or in its overflow.
using Android.Graphics.Drawables;

namespace Android.Views
{
    internal sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        public MenuItemImpl(int itemId, int order, string title)
        {
            ItemId = itemId;
            Order = order;
            Title = title;
        }

        public int ItemId { get; }

        public int Order { get; }

        public string Title { get; }

        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);

        public bool IsEnabled { get; private set; } = true;

        public bool IsVisible { get; private set; } = true;

        public Drawable Icon { get; set; }

        public View ActionView { get; set; }

        public bool IsActionButton { get; set; }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }
    }
}
