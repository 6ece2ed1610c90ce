/*
 * Shows the Fänge of an object as a list, and in dual-pane layouts the Feuerstätten of the chosen
 * Fang beside it. ShowDetails makes the Fang selected in the controller both the edit record of
 * the Fänge table and the filter of the Anlage table, so the ListeFeuer fragment lists its
 * Feuerstätten. Editing opens the configured form when a path is set and otherwise falls back to
 * the base behaviour.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Boolean = System.Boolean;
using AlvaDor.Views.Helper;
using BraneRa;
using LorleVel;
using QuaneNo.Records;
using QuaneNo.Records.Anlage;
using MeldaVex.DBLoader;
using QuaneNo.Records.Anlage.EntityEnhanced;
using BriteDor;


namespace AlvaDor.Views
{
	[Activity(Label = "Fänge", Icon = "@drawable/icon")]
	public class ActFang : ActivityDetailBase
	{
		#region Init
		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_FANG;
		}

		
		protected override void LoadContentView()
		{
	 		SetContentView(Resource.Layout.ActFang);
		}
		#endregion

		#region Events

		/// <summary>
		/// Wird von OnCreateOptionsMenu implizit gerufen wenn der Dynamikregler zuende ist
		/// </summary>
		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			// Weiter follows the same rule as Edit and Delete in the base class: it is enabled
			// only while a detail is selected.
			EnableMenuItem(menu.FindItem(Resource.Id.itemWeiter));
			return base.OnPrepareOptionsMenu(menu);
		}

		protected override void ShowDetails(Boolean isSelected, Object selectedItem)
		{
			RecordFang editRecord = Ctrl.SelectedDetailRecord as RecordFang;
		 	if (editRecord != null)
		 	{
			 	Ctrl.Dm.DmObjekt.DtFaenge.SetEditRecord(editRecord);
			 	Ctrl.Dm.DmObjekt.DtAnlage.SetFilterRecord(editRecord);
			}
		 	// In dual pane a new ListeFeuer fragment replaces the details on every call, even when
		 	// no Fang is selected.
		 	if (IsDualPane)
		 	{
			 	ListeFeuer fragment = ListeFeuer.NewInstance();
			 	SwitchDetailsFragment(Resource.Id.details, fragment);
			}
		}

		
		protected override Boolean DoOnEdit()
		{
			var reportPath = Ctrl.DevInfo.Config.AndroidSettings.MaskeRauchfang;
			if (!string.IsNullOrEmpty(reportPath))
			{
				//senden: Anlage und Fang
				FrmLauncher launcher = new FrmLauncher(Ctrl, this, false
					, new List<MeldaVex.DBConnection.IRecBase>() {
						Ctrl.SelectedDetailRecord as MeldaVex.DBConnection.IRecObjekt,
						Ctrl.Dm.DmObjekt.MasterRecord
					});
				launcher.StartFormular(reportPath
					, new PDF.Engine.BefundParams(Ctrl, (Ctrl.SelectedDetailRecord as MeldaVex.DBConnection.IRecObjekt)));
				return true;
			}
			else
				return base.DoOnEdit();
		}
		#endregion
	}
}
