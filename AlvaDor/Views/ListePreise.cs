/*
 * Lists the DtPreise records of the current object as a detail fragment, passing the PreiseBrutto
 * setting from the Android configuration to the adapter.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BriteDor;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBLoader;

namespace AlvaDor.Views
{
	public class ListePreise : ListeBase<RecordArbeit>
	{
		public static ListePreise NewInstance()
		{
			var args = new Bundle();
			ListePreise fragment = new ListePreise { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override int GetViewId()
		{
			return (int)FrmViewId.LiPreise;
		}

		protected override IAdapterBase<RecordArbeit> GetAdapter()
		{
			return new AdapterPreise(GetHostInfo(), Ctrl.Dm.DmObjekt.DtPreise, Ctrl.DevInfo.Config.AndroidSettings.PreiseBrutto);
		}
	}
}
