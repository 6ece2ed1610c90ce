/*
 * Search screen whose accept action registers the selected work-list record as a list selection
 * and then moves on to the next view.
 */
using Android.App;
using Android.Views;
using LorleVel;

namespace AlvaDor.Views
{
	/// <summary>
	///     Anzeige Suchbildschirm
	/// </summary>
    [Activity(Label = "Suche", Icon = "@drawable/icon")]
    public class ActSuche : ActObjektBase
	{
        /// <summary>
        /// Details are never shown in a pane here.
        /// </summary>
        protected override bool ShowDetail()
        {
            return false;
        }

        public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_SUCHE;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActSuche);
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

		/// <summary>
		/// The action is recognised by its title text, so a changed or translated title no longer
		/// triggers it.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
            if ("Übernehmen".Equals(item.TitleFormatted?.ToString()))
		    {
			    Finish();
                if (SelectedItem is QuaneNo.Records.RecordArbeitsliste item2)
                {
                    // The selection is stored only if the chosen item is a work-list record;
                    // DoNext runs in either case.
                    Ctrl.ExchangeObject = Ctrl.Dm.AddListenAuswahl(item2);
                }
				Ctrl.DoNext(UnitTypeDefs.VIEW_SUCHE, 1, false);
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}
	}
}
