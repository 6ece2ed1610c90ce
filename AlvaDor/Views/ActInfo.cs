/*
 * Shows the info screen; right after creation it marks a detail as selected, which enables the
 * detail menu items and runs ShowDetails, and Next finishes the activity after the base handling.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using LorleVel;

using Boolean = System.Boolean;

namespace AlvaDor.Views
{
	[Activity(Label = "Info", Icon = "@drawable/icon")]
	public class ActInfo : ActivityDetailBase
	{

		#region Init
		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_INFO;
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// Run on Details Changed to initialize Datadetail with Selected Records
			SwitchDetailSelected(true, null);
		}

		
		protected override void LoadContentView()
		{
	 		SetContentView(Resource.Layout.ActInfo);
		}
		#endregion

		#region Events

		protected override void DoOnNext()
		{
			base.DoOnNext();
			Finish();
		}
		#endregion
	}
}
