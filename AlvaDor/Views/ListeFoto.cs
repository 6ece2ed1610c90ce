/*
 * Shows the photo entries of the findings table in its own layout, not as a detail fragment.
 * Tapping a photo makes its record the edit record and, when its file is missing, asks the
 * controller to fetch it. When the data module reports an image as loaded, the list is reloaded
 * from the photo set.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BriteDor;
using PDF.Engine;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;

namespace AlvaDor.Views
{
	public class ListeFoto : ListeBase<RecordBefund>
	{

		public static ListeFoto NewInstance()
		{
			var args = new Bundle();
			ListeFoto fragment = new ListeFoto { Arguments = args, IsDetailFragment = false };
			return fragment;
		}

		protected override int GetAdapterResource() { return Resource.Layout.ListeFotos; }

		protected override int GetViewId() { return (int)FrmViewId.LiFotos; }

		protected override IAdapterBase<RecordBefund> GetAdapter()
		{
			var adapter = new AdapterFotos(GetHostInfo(), Ctrl.Dm.DmObjekt.DtBefund, Ctrl.Dm.DmObjekt.DtBefund.Fotos);
			adapter.OnClickRowItem += (sender, args) =>
			{
				var rec = args.Item as RecordBefund;
				Ctrl.Dm.DmObjekt.DtBefund.SetEditRecord(rec);
				if (rec == null)
					return;
				// A photo whose file is already present triggers nothing beyond setting the edit
				// record.
				if (!rec.DateiVorhanden)
					Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)FSAction.em_ListeImg, args.Item);
			};
			return adapter;
		}

		protected override void Dm_OnDataChange(object sender, DataChangeEventArgs e)
		{
			// All other change ids are ignored.
			if (e.ChangeId != (int)FSAction.em_ImgLoaded) return;

			// Android views may only be changed on the UI thread, so the reload is posted there;
			// it happens only when the change carries a RecordBefund.
			Activity.RunOnUiThread(() =>
			{
				if (e.Parameter is RecordBefund)
					Adapter.ReloadDataSet(Ctrl.Dm.DmObjekt.DtBefund.Fotos);
			});
		}

	}
}
