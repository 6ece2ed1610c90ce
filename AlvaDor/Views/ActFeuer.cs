/*
 * Shows the Feuerstätten of the chosen Fang and starts edit, add and measurement actions for the
 * selected one. ShowDetails makes the selected Kessel the edit record of the Anlage table, and
 * both the form launchers and the fallback actions read that record or the controller's selection.
 * Edit and Next each check a configured form path first, launching a PDF form with the selected
 * record and the master record, and otherwise go to the standard screens.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Boolean = System.Boolean;
using Exception = System.Exception;
using AlvaDor.Views.Helper;
using BraneRa;
using LorleVel;
using QuaneNo.Records;
using QuaneNo.Records.Anlage;
using MeldaVex.DBLoader;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace AlvaDor.Views
{
	[Activity(Label = "Feuerstätten", Icon = "@drawable/icon")]
	public class ActFeuer : ActivityDetailBase
	{
		#region Init
		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_FEUER;
		}

		protected override void LoadContentView()
		{
	 		SetContentView(Resource.Layout.ActFeuer);
		}
		#endregion

		#region Events

		protected override void ShowDetails(Boolean isSelected, Object selectedItem)
		{
			RecordKessel editRecord = Ctrl.SelectedDetailRecord as RecordKessel;
		 	if (editRecord != null)
		 	{
			 	Ctrl.Dm.DmObjekt.DtAnlage.SetEditRecord(editRecord);
			 	// The Messung fragment is shown only in dual pane and only once a Kessel is
			 	// selected.
			 	if (IsDualPane)
			 	{
				 	FragmentMessung fragment = FragmentMessung.NewInstance();
				 	SwitchDetailsFragment(Resource.Id.details, fragment);
			 	}
			}
		}

		/// <summary>
		/// Wird von OnCreateOptionsMenu implizit gerufen wenn der Dynamikregler zuende ist
		/// </summary>
		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
	 		EnableMenuItem(menu.FindItem(Resource.Id.itemWeiter));
			return base.OnPrepareOptionsMenu(menu);
		}
	

		protected override Boolean DoOnEdit()
		{
			// These parameters are used only by the fallback when no form path is configured; edit
			// always reports as handled.
			Dictionary<String, int> param = new Dictionary<string, int>() { { "tablet", Resources.GetBoolean(Resource.Boolean.isTablet) ? 1 : 0 }, { "selection", 0 } };
			var reportPath = Ctrl.DevInfo.Config.AndroidSettings.MaskeFeuerstaette;
			if (!string.IsNullOrEmpty(reportPath))
			{
				//senden: Anlage und Fang
				FrmLauncher launcher = new FrmLauncher(Ctrl, this, false
					, new List<MeldaVex.DBConnection.IRecBase>() {
						Ctrl.SelectedDetailRecord as MeldaVex.DBConnection.IRecObjekt,
						Ctrl.Dm.DmObjekt.MasterRecord
					});
				launcher.StartFormular(reportPath
					, new PDF.Engine.BefundParams(Ctrl, Ctrl.Dm.DmObjekt.DtAnlage.GetEditRecord()));
				
			}
			else
				Ctrl.HandleAction(UnitTypeDefs.AID_FEUERUNGSANLAGEDETAILS, param);

			return true;
		}
		

		protected override Boolean DoOnAdd()
		{
			return Ctrl.DoAdd(GetViewId(), 0);
		}

		
		#region 07.08.2020 Prüft XML-Konfiguration ob direkt auf Maske PDF-Formular Messung-Einzelselektion gewechselt werden soll oder auf Standardmaske
		/// <summary>
		/// 13.08.2020 DoOnNext => Direkt in PDF Formular - ConfigXML-File Parameter Messung
		/// </summary>
		protected override void DoOnNext()
		{
			// Copying the edit record into the controller's selection first makes the launcher's
			// record list and the form parameters refer to the same Feuerstätte.
			Ctrl.SelectedDetailRecord = Ctrl.Dm.DmObjekt.DtAnlage.GetEditRecord();
					
			var messungPath = Ctrl.DevInfo.Config.AndroidSettings.MaskeMessung;																	   
			if (!string.IsNullOrEmpty(messungPath))
			{
				//senden: Anlage und Fang
				FrmLauncher launcher = new FrmLauncher(Ctrl, this, true
					, new List<MeldaVex.DBConnection.IRecBase>() {
						Ctrl.SelectedDetailRecord as MeldaVex.DBConnection.IRecObjekt,
						Ctrl.Dm.DmObjekt.MasterRecord
					});
				launcher.StartFormular(messungPath
					, new PDF.Engine.BefundParams(Ctrl, Ctrl.Dm.DmObjekt.DtAnlage.GetEditRecord()));
			}
			else
				StartStandardMessung();								
		}

		protected void StartStandardMessung()
		{
			Dictionary<String, int> param = new Dictionary<string, int>() { { "tablet", Resources.GetBoolean(Resource.Boolean.isTablet) ? 1 : 0 }, { "Neu", 1 } };
			// The parameters travel through Ctrl.ExchangeObject, so they must be set before
			// DoNext; Neu is 1, and tablet is 1 or 0 from the isTablet resource.
			Ctrl.ExchangeObject = param;
			Ctrl.DoNext(GetViewId(), 0);
		}

		#endregion
		#endregion
	}
}
