/*
 * Object search screen that never opens the detail pane and creates its options menu without
 * inflating any items.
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
    public class ActSearch : ActObjektBase
	{
        /// <summary>
        /// Turns off the dual-pane details from the base class.
        /// </summary>
        protected override bool ShowDetail()
        {
            return false;
        }

        public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_OBJEKTSUCHE;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActSearch);
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

	}
}
