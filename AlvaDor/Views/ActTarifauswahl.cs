/*
 * Detail activity titled Tarifkatalog that reports VIEW_TARIFKATALOG as its view id, inflates its
 * own ActTarifauswahl layout and shows no options menu.
 */
using Android.App;
using AndroidX.AppCompat.App;
using BraneRa;
using PDF.Parser.Interfaces;
using QuaneNo.Records;
using JALVORO.Controller;

namespace AlvaDor.Views
{
    [Activity(Label = "Tarifkatalog", Icon = "@drawable/icon")]
    public class ActTarifauswahl : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_TARIFKATALOG;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActTarifauswahl);
        }

        /// <summary>
        /// Returning true without adding any items leaves the options menu empty.
        /// </summary>
        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            return true;
        }        
    }
}
