/*
 * Lets the user type a street name, with autocomplete suggestions from the data manager, and
 * registers a street-type list selection for the inherited month and year.
 */
#region

using Android.App;
using Android.OS;
using Android.Widget;
using LorleVel;
using System.Linq;
using AlvaDor.Views.Adapter;
using MeldaVex.DBLoader;

#endregion

namespace AlvaDor.Views
{
	[Activity(Label = "Strasse laden", Icon = "@drawable/icon")]
	public class ActAuswahlStrasse : ActAuswahlBase
	{
        private AutoCompleteTextView ac;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_LISTENAUSWAHL_STRASSE;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActAuswahlStrasse);

        }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            ac = FindViewById<AutoCompleteTextView>(Resource.Id.acStrasse);
            var adapter = new AdpActv(this, Dm.GetStrassen().ToArray());
            // Suggestions appear only after two characters have been typed.
            ac.Threshold = 2;
            ac.Adapter = adapter;
        }

        protected override void DoOnNext()
        {
            // Compares the exact, case-sensitive text with each street name. With no match, a null
            // id and a null name are passed on.
            var strasse = Dm.Strassen.FirstOrDefault(p => p.Name.Equals(ac.Text));
            Dm.AddListenAuswahl(UnitTypeDefs.ListenTyp.AuswahlStrasse, Mitarbeiter, strasse?.Id, strasse?.Name, Monat, Jahr);
            Finish();
        }

    }
}
