/*
 * Lists existing findings together with templates for selection. The list is filtered by an
 * optional id passed through the controller's exchange object and by the preferences of the
 * current finding parameters. Tapping a template starts a form from it. Tapping an existing
 * finding makes it the edit record and hands it to the controller. The take action acts only on
 * templates.
 */
using Android.OS;
using Android.Views;
using AlvaDor.Engine;
using AlvaDor.Views.Helper;
using BriteDor;
using PDF.Engine;
using PDF.Parser.Interfaces;
using System.Collections.Generic;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views
{
	public class ListeBefundvorlagen : SearchListBase<RecordBefund>
	{
		DataParserVorlagen dataVorlagen;
		/// <summary>
		/// Resolved from the data provider on first use and cached; if the lookup does not yield a
		/// DataParserVorlagen, it stays null and is tried again on the next access.
		/// </summary>
		protected DataParserVorlagen DataVorlagen {  get { return dataVorlagen ?? (dataVorlagen = Ctrl.DataProvider.GetDataModul("DataParserVorlagen") as DataParserVorlagen); } }


		public static ListeBefundvorlagen NewInstance()
		{
			var args = new Bundle();
			ListeBefundvorlagen fragment = new ListeBefundvorlagen { Arguments = args, IsDetailFragment = true };
			return fragment;
		}

		protected override int GetViewId() { return (int)FrmViewId.LiBefundvorlagen; }

		protected override string GetListenTitel() { return "Auswahl Befunde / Vorlagen"; }

		protected override IAdapterBase<RecordBefund> GetAdapter()
		{
			// Stays null unless the exchange object is a RecordId, in which case its Id filters
			// the list.
			int? ftid = null;
			if (Ctrl.ExchangeObject is RecordId)
				ftid = (Ctrl.ExchangeObject as RecordId)?.Id;
			// An empty dictionary is used when no parameters are set, so the lookup never receives
			// null preferences.
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (DataVorlagen.BefundParams != null) // zur Selektion die aktuellen Angaben der VorlagenToken-Prio verwenden
				prefs = DataVorlagen.BefundParams.Preferred;
			var aapt = new AdapterBefundVorlage(new AdapterHostInfo(Activity, GetViewId(), IsDetailFragment), DataVorlagen.GetExistingBefundePlusVorlagen(ftid, prefs)) { Takeable = true };
			aapt.OnClickRowItem += (sender, args) =>
			{
				var rec = args.Item as RecordBefund;
				if (rec == null)
					return;

				if (rec.IsVorlage)
				{
					UseTemplate(rec as RecordBefundVorlage);
					return;
				}
				Ctrl.Dm.DmObjekt.DtBefund.SetEditRecord(rec);
				if (!rec.DateiVorhanden)
					MHWinExtensions.ShowMessage("Dokument wurde angefordert!", "Info", LorleVel.UnitTypeDefs.MessageTyp.Info);
				// Action 522 is sent when the file is present and 521 when it is not, with the row
				// item as payload.
				Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), rec.DateiVorhanden ? 522 : 521, args.Item);
			};
			return aapt;
		}

		protected override void TakeCurrentSelection()
		{
			// A selected existing finding does nothing here; only a template leads on.
			var rec = ((AdapterBefundVorlage)Adapter).GetSelectedItem() as RecordBefund;
			if (rec == null)
            {
                Ctrl.DisplayMessage("Keine PDF-Vorlage ausgewählt!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Error);
				return;
			}
			if (rec.IsVorlage)
				UseTemplate(rec as RecordBefundVorlage);
		}

		private void UseTemplate(RecordBefundVorlage vorlage)
		{
			FrmLauncher fr = new FrmLauncher(Ctrl, Activity, true, null);
			// The template is stored on the data module before the form is started from its file
			// name.
			DataVorlagen.SelectedVl = vorlage;
			fr.StartFormular(vorlage.Dateiname, null);
		}

	}
}
