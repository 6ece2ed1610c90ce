/*
 * Same price list as its base, but the adapter host info is built with its third argument fixed to
 * true.
 */
using Android.Content;
using Android.Runtime;
using BriteDor;
using LorleVel;
using QuaneNo.Records;
using static LorleVel.UnitTypeDefs;
using Android.OS;

namespace AlvaDor.Views
{
	public class ListePreise1 : ListePreise
	{

		protected override AdapterHostInfo GetHostInfo()
		{
			return new AdapterHostInfo(Activity, GetViewId(), true);
		}

	}
}
