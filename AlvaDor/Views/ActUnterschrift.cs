using Android.App;
using Android.Views;

namespace AlvaDor.Views
{
	/// <summary>
	/// Die Unterschrift zum Abschluss eines Objekts (View 56): ihr Layout hat den Detailbereich, in den
	/// ActivityDetailBase das FragmentUnterschrift stellt.
	/// </summary>
	[Activity(Label = "Unterschrift", Icon = "@drawable/icon")]
	public class ActUnterschrift : ActivityDetailBase
	{
		#region Init
		public override int GetViewId()
		{
			return LorleVel.UnitTypeDefs.VIEW_UNTERSCHRIFT;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActUnterschrift);
		}
		#endregion

		#region Events
		/// <summary>
		/// Hides the edit items; items absent from the menu are skipped, and true keeps the menu
		/// shown.
		/// </summary>
		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			menu.FindItem(Resource.Id.itemAdd)?.SetVisible(false);
			menu.FindItem(Resource.Id.itemEdit)?.SetVisible(false);
			menu.FindItem(Resource.Id.itemDelete)?.SetVisible(false);
			return true;
		}
		#endregion
	}
}
