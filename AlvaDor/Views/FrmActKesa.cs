/*
 * Lets the user choose a KESA type. A manufacturer autocomplete narrows the type list, and the
 * type can then be picked from a second autocomplete or from a list. Each of the three selection
 * handlers stores the choice in kesaType, which is written through the view model when the next
 * action runs; the activity then finishes and the global result listener is notified. The view
 * model is fetched from the controller under id 10020 in OnCreate, and the form is set up only
 * when that succeeds. Exceptions in setup and in the handlers go to ErrorCollector instead of
 * propagating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using BraneRa;
using PDF.ViewModel;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using MeldaVex.DBConnection;

namespace AlvaDor.Views;

[Activity(Label = "KESA-Datenbank durchsuchen", Icon = "@drawable/icon")]
public class FrmActKesa : ActivityBase
{
	private AutoCompleteTextView acHersteller;

	private AutoCompleteTextView acType;

	private Adapter.AdpRecTextAdapter adpType;

	private VmKesa frmModel;

	private IKesa kesaType;

	private ListView lv;

	public override int GetViewId()
	{
		return UnitTypeDefs.FRM_KESA;
	}

	protected override void LoadContentView()
	{
		SetContentView(Resource.Layout.FrmActKesa);
	}

	protected override void OnCreate(Bundle bundle)
	{
		base.OnCreate(bundle);
		frmModel = Ctrl.GetViewModel(10020) as VmKesa;
		if (frmModel != null)
		{
			frmModel.LoadRecord();
			LoadFormFields();
		}
	}

	protected virtual void LoadFormFields()
	{
		try
		{
			// The license hint is hidden when the model reports that a license exists.
			if (FindViewById<TextView>(Resource.Id.lbKesaLizenz) is TextView textView && frmModel.KesaLizenzVorhanden)
			{
				textView.Visibility = ViewStates.Gone;
			}

			acHersteller = FindViewById<AutoCompleteTextView>(Resource.Id.tvHersteller);
			Adapter.AdpRecTextAdapter adpRecTextAdapter = new Adapter.AdpRecTextAdapter(this, frmModel.KesaHersteller);
			// Manufacturer suggestions appear after two typed characters, while type suggestions
			// appear after one.
			acHersteller.Threshold = 2;
			acHersteller.Adapter = adpRecTextAdapter;
			acHersteller.FocusChange += AcHersteller_FocusChange;
			acType = FindViewById<AutoCompleteTextView>(Resource.Id.tvType);
			acType.ItemClick += AcType_ItemClick;
			acType.ItemSelected += AcType_ItemSelected;
			// The manufacturer field is prefilled with the first current manufacturer, if there is
			// one.
			IList currentHersteller = frmModel.GetCurrentHersteller();
			if (currentHersteller != null && currentHersteller.Count > 0)
			{
				acHersteller.Text = currentHersteller[0].ToString();
			}

			// GetCurrentTypen also returns the preselected index and display name, which set the
			// list selection and the type text.
			IList<IKesa> currentTypen = frmModel.GetCurrentTypen(out var selectedIndex, out var name);
			Adapter.AdpAnzeige adpAnzeige = new Adapter.AdpAnzeige(new BriteDor.AdapterHostInfo(this, 10020, isDetail: false), currentTypen);
			adpAnzeige.OnSelectionChanged += AdpTyp_OnSelectionChanged;
			adpAnzeige.SetSelectedPosition(selectedIndex);
			if (!string.IsNullOrEmpty(name))
			{
				acType.Text = name;
			}

			lv = FindViewById<ListView>(Resource.Id.listView);
			lv.Adapter = adpAnzeige;
			// The same type list backs both the list view and adpType, whose positions are used by
			// the autocomplete click and selection handlers.
			adpType = new Adapter.AdpRecTextAdapter(this, currentTypen);
			acType.Threshold = 1;
			acType.Adapter = adpType;
		}
		catch (Exception ex)
		{
			SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
		}
	}

	protected override void DoOnNext()
	{
		// The result is set to Ok before SaveChanges finishes the activity, so Ok is delivered
		// even when the write is refused.
		SetResult(Result.Ok, null);
		SaveChanges();
		base.DoOnNext();
	}

	private void AcType_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
	{
		try
		{
			// The clicked position is resolved against the current adpType; a null adapter or an
			// item that is not an IKesa leaves kesaType null.
			kesaType = adpType?.GetRecAnzeige(e.Position) as IKesa;
		}
		catch (Exception ex)
		{
			SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
		}
	}

	private void AcHersteller_FocusChange(object sender, View.FocusChangeEventArgs e)
	{
		try
		{
			// This runs only when the manufacturer field loses focus. The model is filtered by the
			// typed manufacturer text, and the type suggestions are then rebuilt from the typed
			// type text with a null manufacturer id.
			if (!e.HasFocus && sender == acHersteller)
			{
				int? herstellerId = frmModel.HerstellerId;
				frmModel.GetFilteredHersteller(acHersteller.Text);
				int? herstellerId2 = default(int?);
				IList<IKesa> filteredType = frmModel.GetFilteredType(herstellerId2, acType.Text);
				adpType = new Adapter.AdpRecTextAdapter(this, filteredType);
				acType.Threshold = 1;
				acType.Adapter = adpType;
				int? herstellerId3 = herstellerId;
				int? herstellerId4 = frmModel.HerstellerId;
				// Compares the manufacturer id before and after filtering, with two nulls counting
				// as equal. Only a change rebuilds the list from KesaTypen with Takeable set; for
				// example, going from 5 to null triggers the rebuild.
				if (!(herstellerId3.GetValueOrDefault() == herstellerId4.GetValueOrDefault() & herstellerId3.HasValue == herstellerId4.HasValue))
				{
					Adapter.AdpAnzeige adpAnzeige = new Adapter.AdpAnzeige(new BriteDor.AdapterHostInfo(this, 10020, isDetail: false), frmModel.KesaTypen)
					{
						Takeable = true
					};
					adpAnzeige.OnSelectionChanged += AdpTyp_OnSelectionChanged;
					lv.Adapter = adpAnzeige;
				}
			}
		}
		catch (Exception ex)
		{
			SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
		}
	}

	private void AdpTyp_OnSelectionChanged(object sender, BriteDor.SelectedChangedEventArgs e)
	{
		// A null item keeps the previous kesaType and the current type text.
		if (e.Item != null)
		{
			kesaType = e.Item as IKesa;
			acType.Text = kesaType?.Anzeige;
		}
	}

	private void AcType_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
	{
		try
		{
			kesaType = adpType.GetItem(e.Position) as IKesa;
		}
		catch (Exception ex)
		{
			SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
		}
	}

	private bool SaveChanges()
	{
		try
		{
			// A false result from WriteRecord is reported as a missing KESA license.
			if (!frmModel.WriteRecord(null, kesaType))
			{
				Ctrl.DisplayMessage("Keine KESA-Lizenz vorhanden! - Speichern nicht möglich!", "KESA-Lizenz fehlt", MessageTyp.Error);
			}
		}
		catch (Exception ex)
		{
			SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
		}

		// The activity finishes and the listener is called whether the write succeeded, was
		// refused or threw.
		Finish();
		SingletonProvider<GlobalContentHolder>.Instance.ResultListener?.DoOnResult(null);
		return true;
	}
}
