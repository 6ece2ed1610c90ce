/*
 * Shows the Mängelkatalog. In a dual-pane layout, the number, content and suggestion of the
 * selected catalogue entry appear in a detail fragment beside the list, which is replaced with a
 * fade only when the selection changes.
 */
using Android.App;
using Android.Content.Res;
using AndroidX.Fragment.App;
using PDF.ViewModel;
using LorleVel;
using BraneRa;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using static ValreVio.EMangel;
using System;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using AlvaDor.Views.Helper;

namespace AlvaDor.Views
{
    using PDF.Records;
    using QuaneNo;
    using ValreVio;
    using QuaneNo.Records.Anlage;
    using QuaneNo.Records.Anlage.EntityEnhanced;

    [Activity(Label = "Mängelkatalog", Icon = "@drawable/icon")]
    public class FrmActMangelauswahl : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.FRMADDMANGEL;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActFrmMangelauswahl);
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            // Returns true without inflating anything, so this activity adds no menu entries of
            // its own.
            return true; 
        }

        protected override void ShowDetails(bool isSelected, object selectedItem)
        {
            try
            {
                if (!IsDualPane)
                {
                    return;
                }

                // Nothing happens unless the controller's selected record is an EMangelinhalt.
                if (!(Ctrl.SelectedDetailRecord is ValreVio.EMangelinhalt record))
                {
                    return;
                }

                var details = SupportFragmentManager.FindFragmentById(Resource.Id.details) as FragmentMangelAuswahlDetail;

                // Skips the replace when the fragment already shows this Nummer, so repeated
                // selection of the same entry keeps the current fragment.
                if (details != null && Equals(details.CurrentMangelNr, record.Nummer))
                {
                    return;
                }

                details = FragmentMangelAuswahlDetail.NewInstance(record.Nummer, record.Inhalt, record.Vorschlag);
        
                var ft = SupportFragmentManager.BeginTransaction();

                ft.Replace(Resource.Id.details, details);
              
                ft.SetTransition(AndroidX.Fragment.App.FragmentTransaction.TransitFragmentFade);

                ft.Commit();
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }
    }
}
