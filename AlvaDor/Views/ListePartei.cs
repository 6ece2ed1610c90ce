/*
 * Lists the DtPartei records of the current object with the first one selected. Two row actions
 * are handled after the base handler: the archive-edit action is forwarded to the controller, and
 * the template-list action starts form creation for the tapped record.
 */
using AlvaDor.Views.Helper;
using BriteDor;
using PDF.Engine;
using System.Collections.Generic;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;

namespace AlvaDor.Views
{
	public class ListePartei : ListeBase<RecordPartei>
	{
		public static ListePartei NewInstance()
		{
			var args = new Android.OS.Bundle();
			ListePartei fragment = new ListePartei { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override bool SelectFirstRec() { return true; }

		protected override int GetViewId()
		{
			return (int)FrmViewId.LiPartei;
		}

		protected override IAdapterBase<RecordPartei> GetAdapter()
		{
			return new AdapterPartei(GetHostInfo(), Ctrl.Dm.DmObjekt.DtPartei);
		}

		protected override void OnClickRowItem(object sender, GetRowItemEventArgs e)
		{
			base.OnClickRowItem(sender, e);
			// Returns after forwarding, so the archive action never reaches the template check.
			if (e.Id == (int)FrmViewId.ActEditArchive)
			{
				Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)FrmViewId.ActEditArchive, e.Item);
				return;
			}
			if (e.Id == (int)FrmViewId.LiBefundvorlagen)
			{
				var part = e.Item as RecordPartei;
				if (part != null)
				{
					FrmLauncher fr = new FrmLauncher(Ctrl, Activity, false, new List<IRecBase>() { part, Ctrl.Dm.DmObjekt.MasterRecord });
					BefundParams pars;
					// Unlike the other lists, the parameters are built from the record itself
					// through the constructor; only the TABLE preference is set, to PARTEI.
					pars = new BefundParams(Ctrl, part) { Preferred = new Dictionary<string, string> { { "TABLE", "PARTEI" } } };
					fr.StartFormular(null, pars);
				}
			}
		}
	}
}
