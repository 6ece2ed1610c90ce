/*
 * Lists the DtLeistung records of the current object as a detail fragment. It passes the
 * LeistungenZweizeilig setting to the adapter and hides the list title.
 */
using AlvaDor.Views.Helper;
using BriteDor;
using PDF.Engine;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AlvaDor.Views
{
	public class ListeLeistung : ListeBase<RecordLeistung>
	{
		public static ListeLeistung NewInstance()
		{
			var args = new Bundle();
			ListeLeistung fragment = new ListeLeistung { Arguments = args, IsDetailFragment = true };
			return fragment;
		}
		protected override int GetViewId()
		{
			return (int)FrmViewId.LiLeistungen;
		}

		protected override IAdapterBase<RecordLeistung> GetAdapter()
		{
			// The third argument is fixed to false, and the last one is read from the device
			// configuration each time an adapter is created.
			return new AdapterLeistungen(GetHostInfo(), Ctrl.Dm.DmObjekt.DtLeistung, false,
			Ctrl.DevInfo.Config.AndroidSettings.LeistungenZweizeilig
				);
		}

		protected override void UpdateView(View view)
		{
			var frmtitle = view.FindViewById<TextView>(Resource.Id.listeTitel);
			// The title is looked up in the given view and hidden only if the layout contains it.
			if (frmtitle != null)
				frmtitle.Visibility = ViewStates.Gone;
		}
	}
}
