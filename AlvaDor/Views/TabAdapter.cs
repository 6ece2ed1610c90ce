/*
 * Shows tabs in a RecyclerView, with one selected tab and tabs flagged ContainsMandatory drawn in
 * their own colours. SelectTab stores the position and redraws all rows. Each bind hands the click
 * callback to the holder, which reports the position it was last bound to.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using AndroidApp = Android.App.Application;

namespace AlvaDor.Views
{
    public class TabAdapter : RecyclerView.Adapter
    {
        private readonly List<TabItem> tabItems;
        /// <summary>
        /// -1 means no tab is selected, so every row uses an unselected colour until SelectTab
        /// runs.
        /// </summary>
        private int selectedPosition = -1;
        private readonly Action<int> onTabClick;

        public TabAdapter(List<TabItem> tabItems, Action<int> onTabClick)
        {
            this.tabItems = tabItems;
            this.onTabClick = onTabClick;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var tabHolder = holder as TabViewHolder;
            var tabItem = tabItems[position];

            // Together with the selection, this flag picks one of four colours: selected and
            // mandatory, selected, mandatory, or base.
            bool isCompleted = tabItem.ContainsMandatory;
            tabHolder.Bind(tabItem, position, onTabClick);

            // Change color based on selection and whether the tab contains mandatory fields
            var color = new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidApp.Context,
                position == selectedPosition
                    ? isCompleted ? Resource.Color.tabView_mandatory_selected : Resource.Color.tabView_selected
                    : isCompleted ? Resource.Color.tabView_mandatory : Resource.Color.tabView_base));

            // Aktualisieren der Hintergrundfarbe
            tabHolder.Background.SetBackgroundColor(color);
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.tab_item, parent, false);
            return new TabViewHolder(view);
        }

        public override int ItemCount => tabItems.Count;

        public void SelectTab(int position)
        {
            selectedPosition = position;
            NotifyDataSetChanged();
        }
    }

    public class TabViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Icon { get; }
        public TextView TitleView { get; }
        public LinearLayout Background { get; }
        private int position;
        private Action<int> doOnTabClick;

        public TabViewHolder(View itemView) : base(itemView)
        {
            Icon = itemView.FindViewById<ImageView>(Resource.Id.tabIcon);
            TitleView = itemView.FindViewById<TextView>(Resource.Id.tabTitle);
            Background = itemView.FindViewById<LinearLayout>(Resource.Id.tabBackground);
        }

        public void Bind(TabItem tabItem, int pos, Action<int> onTabClick)
        {
            // An icon file path takes precedence over the resource id, and the file is decoded
            // again on every bind.
            if (!string.IsNullOrEmpty(tabItem.IconPath))
            {
                var bitmap = BitmapFactory.DecodeFile(tabItem.IconPath);
                Icon.SetImageBitmap(bitmap);
            }
            else
            {
                Icon.SetImageResource(tabItem.IconResource);
            }

            TitleView.Text = tabItem.Title;
            // Position and callback are stored on each bind because a recycled holder is rebound
            // to other items.
            this.position = pos;
            this.doOnTabClick = onTabClick;
            ItemView.Click -= ItemView_Click;  // Wichtig: zuerst entfernen, sonst mehrere potenzielle Aufrufe bei einem einzigen Click
            ItemView.Click += ItemView_Click;
        }

        void ItemView_Click(object sender, EventArgs e)
        {
            doOnTabClick(position);
        }

    }

    /// <summary>
    /// Data for one tab; when IconPath is set, it is used instead of IconResource.
    /// </summary>
    public class TabItem
    {
        public int IconResource { get; set; }
        public string IconPath { get; set; }
        public string Title { get; set; }
        public bool ContainsMandatory { get; set; }
    }
}
