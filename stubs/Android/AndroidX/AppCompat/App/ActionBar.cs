// Stand-in for AndroidX (AndroidX.AppCompat.App.ActionBar): no Android runs here; the action bar of an activity on its
// toolbar: the title (the activity's, until set here), the Up button (id android:id/home; a tap selects the menu's
// Home item), and a button for each visible action item of the options menu (with the item's id and title; a tap
// selects the item).
using System;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class ActionBar : Java.Lang.Object
    {
        readonly Activity activity;
        readonly Widget.Toolbar toolbar;
        readonly ImageButton up;
        readonly LinearLayout actions;

        internal ActionBar(Activity activity, Widget.Toolbar toolbar)
        {
            this.activity = activity;
            this.toolbar = toolbar;
            up = new ImageButton(activity) { Id = Android.Resource.Id.Home, Visibility = ViewStates.Gone };
            up.Click += UpClick;
            actions = new LinearLayout(activity);
            toolbar.AddView(up);
            toolbar.AddView(actions);
            toolbar.Title = activity.Title;
            activity.TitleChanged += SetWindowTitle;
            activity.MenuBuilt += ShowMenu;
            if (activity.OptionsMenu != null) ShowMenu(activity.OptionsMenu);
        }

        public string Title
        {
            get => toolbar.Title;
            set => toolbar.Title = value;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => up.Visibility = showHomeAsUp ? ViewStates.Visible : ViewStates.Gone;

        public void SetHomeAsUpIndicator(int resId) => up.SetImageResource(resId);

        // another toolbar becomes the action bar: this one lets go of the activity
        internal void Detach()
        {
            activity.TitleChanged -= SetWindowTitle;
            activity.MenuBuilt -= ShowMenu;
            toolbar.RemoveView(up);
            toolbar.RemoveView(actions);
        }

        void SetWindowTitle(string title) => toolbar.Title = title;

        void UpClick(object sender, EventArgs e) => activity.MenuItemSelected(new MenuItemImpl(Android.Resource.Id.Home, 0, Title));

        void ShowMenu(MenuBuilder menu)
        {
            actions.RemoveAllViews();
            if (menu == null) return;
            // Items that are not action buttons get no view in this stub, while AndroidX lists
            // them in an overflow menu.
            foreach (var item in menu.Items.Where(i => i.IsVisible && i.IsActionButton))
            {
                View view = item.ActionView;
                if (view == null)
                {
                    var button = new Widget.ActionMenuItemView(activity, item);
                    button.Click += (sender, e) => activity.MenuItemSelected(item);
                    view = button;
                }
                else if (view.Id == Android.Views.View.NoId) view.Id = item.ItemId;
                view.ParentGroup?.RemoveView(view);
                actions.AddView(view);
            }
        }
    }
}
