/*
 * Displays a form as a list of tab titles beside a content area holding the fields of the selected
 * tab. OnCreate takes the FrmAndroidTab entries from the data module's view, numbers them and
 * links each to the title adapter so they can recolor their titles. Without a data module or tabs
 * the activity closes at once. Each tab's field views are put into a scroll view on first display
 * and cached in MainLayouts. A click past the last tab saves after the mandatory fields are
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AlvaDor.Views.Adapter;
using AlvaDor.Views.Helper;
using AlvaDor.Views.ParserControls;
using BraneRa;

namespace AlvaDor.Views.Formular
{
    /// <summary>
    /// Formular zum Ausfüllen (View 901, von FrmLauncher.StartForm geöffnet): die Liste der Registerkarten
    /// (AdpFrmTitles, rot mit leeren Pflichtfeldern, zuletzt "Speichern") und die Felder der gewählten Karte, wie
    /// FrmContainer sie angelegt hat. "Speichern" schreibt das Formular (FrmLauncher.SaveFormular), Zurück schließt es
    /// (die Eingaben bleiben über FrmPreserveActivity erhalten).
    /// </summary>
    [Activity(Label = "Formular")]
    public class FrmActFormular : FrmPreserveActivity
    {
        private AdpFrmTitles titleAdapter;
        private LinearLayout content;
        private List<FrmAndroidTab> tabs;

        public override int GetViewId() => 901;

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.FrmActFormular);
        }

        protected override int? GetMenuInflater() => null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                Title = Intent?.GetStringExtra("title") ?? Title;
                // A missing or non-numeric extra sets Selection to 0, because TryParse writes 0 on
                // failure.
                int.TryParse(Intent?.GetStringExtra("selection"), out Selection);

                tabs = Dm?.View?.Tabs.OfType<FrmAndroidTab>().ToList() ?? new List<FrmAndroidTab>();
                if (Dm == null || tabs.Count == 0)
                {
                    Finish();
                    return;
                }

                titleAdapter = new AdpFrmTitles(this, Resource.Layout.AdpTitle, Dm.Titles);
                for (int i = 0; i < tabs.Count; i++)
                {
                    // TabPosition matches the list row, so the position a tab reports through
                    // TitleColorChanger points at its own title.
                    tabs[i].TabPosition = i;
                    tabs[i].TitleColorChanger = titleAdapter;
                }

                var titlesList = FindViewById<ListView>(Resource.Id.TitlesList);
                titlesList.Adapter = titleAdapter;
                titlesList.ItemClick += (sender, args) => SelectTitle(args.Position);
                content = FindViewById<LinearLayout>(Resource.Id.linLayoutFrm);

                // A selection beyond the tab count falls back to the first tab; for example,
                // selection 4 with three tabs shows tab 0.
                ShowTab(Selection < tabs.Count ? Selection : 0);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        private void SelectTitle(int position)
        {
            // Positions at or past the tab count belong to the trailing save entry; with three
            // tabs, position 3 saves instead of showing a tab.
            if (position >= tabs.Count)
            {
                Save();
            }
            else
            {
                ShowTab(position);
            }
        }

        // die Felder der Karte, jede in ihrer eigenen Rollansicht
        private void ShowTab(int position)
        {
            Selection = position;
            titleAdapter.Selected = position;
            titleAdapter.NotifyDataSetChanged();

            // Each tab is built once. An Android view can have only one parent, so its
            // ParentLayout goes into a single scroll view that later visits reuse.
            if (!MainLayouts.TryGetValue(position, out NestedScrollView scroll))
            {
                scroll = new NestedScrollView(this)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
                };
                AddControls(tabs[position].ParentLayout, tabs[position]);
                scroll.AddView(tabs[position].ParentLayout);
                MainLayouts[position] = scroll;
            }
            content.RemoveAllViews();
            content.AddView(scroll);
        }

        // die Felder einer Karte oder Gruppe in ihren Rahmen, eine Gruppe mit ihrer Titelzeile und ihren Feldern
        private static void AddControls(ViewGroup target, FrmAndroidTab container)
        {
            foreach (var control in container.SubControls.OfType<FrmBaseControl>())
            {
                View outer = control.ParentLayout;
                // Climbs to the outermost ancestor of the field's layout, so the whole frame
                // around the field is added rather than only its inner layout.
                while (outer.Parent is View parent)
                {
                    outer = parent;
                }
                target.AddView(outer);
                // Groups are FrmAndroidTab as well, and their own fields are added recursively
                // into the group's layout.
                if (control is FrmAndroidTab group)
                {
                    AddControls(group.ParentLayout, group);
                }
            }
        }

        private void Save()
        {
            // Form type 0 is checked. If any mandatory field is still empty, a dialog points to
            // the red tabs and nothing is saved.
            if (!Dm.CheckMandatoryFields(0))
            {
                new AlertDialog.Builder(this)
                    .SetTitle("Pflichtfelder")
                    .SetMessage("Es sind noch nicht alle Pflichtfelder ausgefüllt (rot markierte Karten).")
                    .SetPositiveButton("OK", (sender, args) => { })
                    .Create()
                    .Show();
                return;
            }
            new FrmLauncher(Ctrl, this, true, null).SaveFormular();
        }
    }
}
