/*
 * Lists the DtAnlage records of the current object with the first row selected. When the row
 * action id is the template list's, it starts form creation from the tapped record. Unlike the
 * DtFaenge list, its preferences add the record's BRENNSTOFFART value.
 */
using AlvaDor.Views.Helper;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BriteDor;
using PDF.Engine;
using System.Collections.Generic;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;

namespace AlvaDor.Views
{
	public class ListeFeuer : ListeBase<RecordKessel>
	{
		public static ListeFeuer NewInstance()
		{
			var args = new Bundle();
			ListeFeuer fragment = new ListeFeuer { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override bool SelectFirstRec() { return true; }

		protected override int GetViewId()
		{
			return (int)FrmViewId.LiFeuer;
		}

		protected override IAdapterBase<RecordKessel> GetAdapter()
		{
			return new AdapterFeuer(GetHostInfo(), Ctrl.Dm.DmObjekt.DtAnlage);
		}

		protected override void OnClickRowItem(object sender, GetRowItemEventArgs e)
		{
			base.OnClickRowItem(sender, e);
			if (e.Id == (int)FrmViewId.LiBefundvorlagen)
			{
				var fst = e.Item as RecordKessel;
				FrmLauncher fr = new FrmLauncher(Ctrl, Activity, false, new List<IRecBase>() { fst, Ctrl.Dm.DmObjekt.MasterRecord });
				if (fst != null)
				{
					BefundParams pars;
					// Two preference keys are sent: TABLE, fixed to FEUERSTAETTE, and
					// BRENNSTOFFART, taken from the tapped record. ObjektId and FeuerstaetteId
					// both take the record's own Id.
					pars = new BefundParams(Ctrl) { FeuerstaetteId = fst.Id, ParteiId = fst.Parteiid, Objekt = fst.Objekt, ObjektId = fst.Id, Preferred = new Dictionary<string, string> { { "TABLE", "FEUERSTAETTE" }, { "BRENNSTOFFART", (e.Item as RecordKessel).Brennstoffart } } };
					fr.StartFormular(null, pars);
				}
			}
		}
	}
}
