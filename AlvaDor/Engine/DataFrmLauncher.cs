/*
 * Builds a form document from a template in a set order. PrepareParams narrows the templates to
 * one file name. LoadFormular selects that template and gets its parser module and master
 * parameters. StartFormular creates the new document, and SaveFormular moves the edited data out
 * of the parser module. Each step runs its work in Task.Run and shares the chosen file name and
 * parser module through fields. PreviewBefund fills a record's preview list separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PDF.Engine;
using PDF.Parser;
using PDF.Parser.Interfaces;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using QuaneNo.Records;

namespace AlvaDor.Engine
{

	public class DataFrmLauncher : IDataModul
	{
		private readonly ControllerBase ctrl;
		private DataParserVorlagen dataVorlagen;
		private readonly IParserModulSelector frmSelector;

		private string formular;

		private IParserModul ddp;
		public DataFrmLauncher(ControllerBase ctrl)
		{
			this.ctrl = ctrl;
			// Both modules are looked up by name once; the as casts give null if the registered
			// module has another type.
			DtBefund = ctrl.DataProvider.GetDataModul("DataDetailBefund") as DataDetailBefund;
			frmSelector = ctrl.DataProvider.GetDataModul("FormularSelector") as IParserModulSelector;
		}
		public string Formular => formular;

		public IParserModul Ddp => ddp;

		/// <summary>
		/// The template module is fetched on first access and cached in dataVorlagen.
		/// </summary>
		public DataParserVorlagen DataVorlagen => dataVorlagen ?? (dataVorlagen = ctrl.DataProvider.GetDataModul("DataParserVorlagen") as DataParserVorlagen);

		public DataDetailBefund DtBefund { get; }

		public bool PrepareParams(string startformular, IBefundParams befundParams)
		{
			ctrl.ExchangeObject = null;
			
			DataVorlagen.BefundParams = befundParams;

			var temp = DataVorlagen.FilterBefundVorlagen(startformular);
			// Returns true only when exactly one template matches. With several matches formular
			// is reset to null; with none the previous value is kept.
			if (temp.Count > 1)
				formular = null;
			else if (temp.Count == 1)
			{
				formular = temp[0].Dateiname;
				return true;
			}

			return false;
		}

		public async Task<bool> LoadFormular()
		{
			bool ok = true;
			// ok is captured by the lambda, set inside the task and read only after the await.
			await Task.Run(() =>
			{
				DataVorlagen.SelectVorlage(Formular);
				if (DataVorlagen.SelectedVl == null)
				{
					ctrl.DisplayMessage("Vorlage nicht verfügbar..!", "Formular Erstellung");
					ok = false;
					return;
				}

				// A null parser module makes the result false, but the master parameters are still
				// fetched and the edit record is still reset.
				ddp = frmSelector.GetParserModul(DataVorlagen.SelectedVl.File);
				if (Ddp == null)
					ok = false;

				var x = frmSelector.GetMasterParams(DataVorlagen.SelectedVl.File);
				if (DataVorlagen.BefundParams != null)
					DataVorlagen.BefundParams.Befundtables = x;
				DtBefund.SetEditRecord(null);
			});
			return ok;
		}

		public async Task<ParserFileInfo> StartFormular(IProgressHandler ph)
		{
			ParserFileInfo pf = null;
			await Task.Run(() => { pf = DataVorlagen.AddNew(DataVorlagen.BefundParams, ph, Ddp?.View); });
			return pf;
		}

		/// <summary>
		/// Save wird manuell invoked, da der messageLoop dazu zu langsam ist und die Ausführung nicht 
		/// dem MainThread angehört!!
		/// </summary>
		public async Task<ParserFileInfo> SaveFormular(IProgressHandler ph)
		{
			ParserFileInfo pf = null;
			await Task.Run(() =>
			{
				// Ddp is used without a null check here, so this depends on a LoadFormular that
				// found a parser module.
				pf = Ddp.MoveData(ph);
				(Ddp as DataModulFormular)?.PreserveData();
			});
			return pf;
		}

		public async Task PreviewBefund(bool preview, RecordBefund befund, IProgressHandler ph)
		{
			await Task.Run(() =>
			{
				befund.Version = DataVorlagen.GetVersion(befund.File);
				// Previews are rebuilt only when fewer than two entries exist. In both branches a
				// placeholder with a null argument goes to index 0, so without rendering the list
				// holds just that entry.
				if (befund.Previews == null || befund.Previews.Count < 2)
				{
					befund.Previews = preview ? DataVorlagen.DocumentToBmp(50, befund, new AndroidPreviewer(), ph) : new List<IPreview>();
					befund.Previews.Insert(0, new AndroidPreview(null));
				}
			});
		}
	}

}
