// Stand-in for the Android platform (Android.Views.IMenuItem): no Android runs here; an item of an options menu (see
// MenuItemImpl).
using Android.Graphics.Drawables;

namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }

        Java.Lang.ICharSequence TitleFormatted { get; }

        bool IsEnabled { get; }

        Drawable Icon { get; }

        View ActionView { get; }

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetVisible(bool visible);
    }
}
