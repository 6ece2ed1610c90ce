/*
 * Measurement-values screen that supplies only its view id and layout to the detail base.
 */
using Android.App;
using LorleVel;

namespace AlvaDor.Views
{
	[Activity(Label = "Messwerte", Icon = "@drawable/icon")]
    public class ActMesswerte : ActivityDetailBase
	{
		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_MESSWERTE;
		}
		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActMesswerte);
		}
	}
}
