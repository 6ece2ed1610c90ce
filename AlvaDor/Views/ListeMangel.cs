/*
 * Lists the DtMangel records of the current object as a detail fragment. After the base handling,
 * a row action whose id is the photo-list view id is forwarded to the controller with the tapped
 * item, using the hosting activity's view id as the source.
 */
using AlvaDor.Views.Helper;
using BriteDor;
using PDF.Engine;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;

namespace AlvaDor.Views
{
	public class ListeMangel : ListeBase<RecordMangel>
	{
		public static ListeMangel NewInstance()
		{
			var args = new Android.OS.Bundle();
			ListeMangel fragment = new ListeMangel { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override int GetViewId()
		{
			return (int)FrmViewId.LiMangel;
		}

		protected override IAdapterBase<RecordMangel> GetAdapter()
		{
			return new AdapterMangel(GetHostInfo(), Ctrl.Dm.DmObjekt.DtMangel);
		}

		protected override void OnClickRowItem(object sender, GetRowItemEventArgs e)
		{
			base.OnClickRowItem(sender, e);
			// Any other action id gets only the base handling.
			if (e.Id == (int)FrmViewId.LiFotos)
				Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)FrmViewId.LiFotos, e.Item);
		}
	}
}
