/*
 * Lists the DtNotiz records of the current object in a detail fragment created through
 * NewInstance, selecting the first record on load; all click handling comes from the base list.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BriteDor;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using Android.OS;
using Android.Text;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views
{
	public class ListeNotiz : ListeBase<RecordNotiz>
	{
		public static ListeNotiz NewInstance()
		{
			var args = new Bundle();
			ListeNotiz fragment = new ListeNotiz { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override bool SelectFirstRec() { return true; }

		protected override int GetViewId()
		{
			return (int)FrmViewId.LiNotiz;
		}

		protected override IAdapterBase<RecordNotiz> GetAdapter()
		{
			return new AdapterNotiz(GetHostInfo(), Ctrl.Dm.DmObjekt.DtNotiz);
		}

	}
}
