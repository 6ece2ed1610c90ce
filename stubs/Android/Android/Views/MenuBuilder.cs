// Stand-in for the Android platform (the menu behind Android.Views.IMenu): no Android runs here; the items of an
// activity's options menu in their order (android:orderInCategory, then as added).
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    internal sealed class MenuBuilder : Java.Lang.Object, IMenu
    {
        readonly List<MenuItemImpl> items = new List<MenuItemImpl>();

        public MenuBuilder(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public IReadOnlyList<MenuItemImpl> Items => items.OrderBy(i => i.Order).ToList();

        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);

        internal void Add(MenuItemImpl item) => items.Add(item);
    }
}
