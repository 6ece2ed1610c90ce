/*
 * SMS screen that uses the base object list with details, and creates its options menu without
 * inflating any items.
 */
using Android.App;
using Android.Views;
using LorleVel;

namespace AlvaDor.Views
{
	/// <summary>
	///     Anzeige Smsbildschirm
	/// </summary>
    [Activity(Label = "Sms", Icon = "@drawable/icon")]
    public class ActSms : ActObjektBase
	{
		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_SMS;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActSms);
		}

		/// <summary>
		/// Returns true without inflating a menu here.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}
    }
}
