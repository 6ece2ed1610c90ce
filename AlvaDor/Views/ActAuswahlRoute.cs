/*
 * Lets the user pick a route from the data manager's route list, along with the inherited month
 * and year. When the user goes on, it registers a route-type list selection with the current
 * employee and closes.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor;
using LorleVel;
using MeldaVex.DBLoader;
using AlvaDor.Views.Adapter;
using BriteDor;

namespace AlvaDor.Views
{
	[Activity(Label = "Route laden", Icon = "@drawable/icon")]
	public class ActAuswahlRoute : ActAuswahlBase
	{
        private AdpKennung adpRoute;
        /// <summary>
        /// Null until the spinner reports a selection, and in that case null is what gets passed
        /// on.
        /// </summary>
        private int? route;
        private string routenname;

        public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_LISTENAUSWAHL_ROUTE;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActAuswahlRoute);
		}

        protected override void OnCreate(Bundle bundle)
        {
            // The base sets up the month and year controls before the route spinner is wired.
            base.OnCreate(bundle);

            var spRoute = FindViewById<Spinner>(Resource.Id.spRoute);
            spRoute.ItemSelected += SpRouteSelected;

            adpRoute = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), Dm.Routen);
            spRoute.Adapter = adpRoute;
        }

        private void SpRouteSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Negative positions are ignored, so the last valid route is kept.
            if (e.Position >= 0)
            {
                route = adpRoute[e.Position].Id;
                routenname = adpRoute[e.Position].Name;
            }
        }

        /// <summary>
        /// Uses the month and year that the base class holds at this moment.
        /// </summary>
        protected override void DoOnNext()
        {
            Dm.AddListenAuswahl(UnitTypeDefs.ListenTyp.AuswahlRoute, Mitarbeiter, route, routenname, Monat, Jahr);
            Finish();
        }

    }
}
