/*
 * Shows the defect catalogue, and on a dual-pane layout shows the selected entry's number, text
 * and suggestion in the detail pane. OnCreateOptionsMenu returns true without calling the base
 * class, so no menu items are added here.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using QuaneNo.Records;
using ValreVio;
using Android.OS;

namespace AlvaDor.Views
{
    [Activity(Label = "Mängelkatalog", Icon = "@drawable/icon")]
    public class ActMangelauswahl : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_MANGELKATALOG;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActMangelauswahl);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        protected override void ShowDetails(bool isSelected, object selectedItem)
        {
            if(IsDualPane)
            { // Einzelheiten eines ausgewählten Mangelinhalts werden angezeigt ...
                RecordMangelInhalt entry = Ctrl.SelectedDetailRecord as RecordMangelInhalt;

                if(entry != null)
                {
                    FragmentMangelAuswahlDetail frgDetail = SupportFragmentManager.FindFragmentById(Resource.Id.details) as FragmentMangelAuswahlDetail;
                    // The fragment is replaced only when none is shown or the one shown holds a
                    // different number, so reselecting the same entry keeps the existing fragment
                    // and its state. Object.Equals also copes with a null number on either side.
                    if (frgDetail == null || !Object.Equals(frgDetail.CurrentMangelNr, entry.Nummer))
                    {
                        frgDetail = FragmentMangelAuswahlDetail.NewInstance(entry.Nummer, entry.Inhalt, entry.Vorschlag);
                        SwitchDetailsFragment(Resource.Id.details, frgDetail);
                    }
                }
            }
        }
    }
}
