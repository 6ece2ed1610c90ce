/*
 * Activity for choosing one object pool from a spinner filled with Dm.Objektpool. The spinner's
 * selection handler keeps the chosen pool's Id and Name. DoOnNext passes these to
 * Dm.AddListenAuswahl as an Objektpool list selection, in place of a number range, and then
 * finishes.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor.Engine;
using AlvaDor.Views;
using BraneRa;
using BriteDor;
using LorleVel;
using MeldaVex.DBLoader;

namespace AlvaDor.Views
{
    [Activity(Label = "Objektpool laden", Icon = "@drawable/icon")]
    public class ActAuswahlObjektpool : ActAuswahlBase
    {
        private AdpKennung adpPool;
        /// <summary>
        /// Stays null until the spinner reports a selection, so Next before any selection passes a
        /// null pool and a null name.
        /// </summary>
        private int? pool;
        private string poolname;

        public override int GetViewId()
        {
            return (int)StartActivityForResultId.AuswObjektPoolLaden;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActAuswahlRoute);
        }

        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

            // Reuses the route-selection layout and only changes its caption.
            FindViewById<TextView>(Resource.Id.lbRoute).Text = "Objektpool";

            var spRoute = FindViewById<Spinner>(Resource.Id.spRoute);
            spRoute.ItemSelected += SpRouteSelected;

            adpPool = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), Dm.Objektpool);

            spRoute.Adapter = adpPool;
        }

        private void SpRouteSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            if (e.Position >= 0)
            {
                pool = adpPool[e.Position].Id;
                poolname = adpPool[e.Position].Name;
            }
        }

        protected override void DoOnNext()
        {
            Dm.AddListenAuswahl(UnitTypeDefs.ListenTyp.Objektpool, Mitarbeiter, pool, poolname, Monat, Jahr);
            Finish();
        }
    }
}
