/*
 * Shows the SEPA direct-debit detail screen. It closes itself once the controller reports a change
 * for the mandate-entry dialog id. Its options menu hides edit and add and keeps delete enabled.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using LorleVel;

namespace AlvaDor.Views
{
	[Activity(Label = "SEPA-Lastschrift", Icon = "@drawable/icon")]
	public class ActBankeinzug : ActivityDetailBase
	{
		public override int GetViewId()
		{
			return (int)EDiaTypeID.dlgBankeinzug;
		}

		protected override void LoadContentView()
		{
			this.SetContentView(Resource.Layout.ActBankeinzug);
		}

		protected override void Ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
		{
			// The base handler runs before the check, so its own processing of the change is done
			// before the activity finishes.
			base.Ctrl_OnNotifyChange(sender, e);
			if (e.ChangeId == (int)EDiaTypeID.dlgEingabeVollmacht)
			{
				this.Finish();
			}
		}

		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			var mitem = menu.FindItem(Resource.Id.itemEdit);
			// The null-conditional calls let a menu without this item pass without error.
			mitem?.SetVisible(false);

			mitem = menu.FindItem(Resource.Id.itemDelete);
			mitem?.SetEnabled(true);

			mitem = menu.FindItem(Resource.Id.itemAdd);
			mitem?.SetVisible(false);

			return true;
		}

	}
}
