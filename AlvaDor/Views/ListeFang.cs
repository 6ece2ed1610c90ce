/*
 * Shows the DtFaenge records of the current object and selects the first row on load. A row action
 * carrying the template-list view id starts form creation, with parameters built from the tapped
 * record and the TABLE preference set to RAUCHFANG.
 */
using AlvaDor.Views.Helper;
using BriteDor;
using PDF.Engine;
using System.Collections.Generic;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using QuaneNo.Records.Anlage;
using MeldaVex.DBConnection;

namespace AlvaDor.Views
{
	public class ListeFang : ListeBase<RecordFang>
	{
		public static ListeFang NewInstance()
		{
			var args = new Android.OS.Bundle();
			ListeFang fragment = new ListeFang { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override bool SelectFirstRec() { return true; }

		protected override int GetViewId()
		{
			return (int)FrmViewId.LiFang;
		}

		protected override IAdapterBase<RecordFang> GetAdapter()
		{
			return new AdapterFang(GetHostInfo(), Ctrl.Dm.DmObjekt.DtFaenge);
		}

		protected override void OnClickRowItem(object sender, GetRowItemEventArgs e)
		{
			base.OnClickRowItem(sender, e);
			// The base handler runs first; only then is the action id checked.
			if (e.Id == (int)FrmViewId.LiBefundvorlagen)
			{
				var fang = e.Item as RecordFang;
				if (fang != null)
				{
					// The launcher gets the tapped record and the object's master record.
					// StartFormular receives no file name here, only the parameters.
					FrmLauncher fr = new FrmLauncher(Ctrl, Activity, false, new List<IRecBase>() { fang, Ctrl.Dm.DmObjekt.MasterRecord });
					BefundParams pars;
					pars = new BefundParams(Ctrl) { RauchfangId = fang.Id, ParteiId = fang.Parteiid, Objekt = fang.Objekt, Id = fang.Id, Preferred = new Dictionary<string, string> { { "TABLE", "RAUCHFANG" } } };
					fr.StartFormular(null, pars);
				}
			}
		}
	}
}
