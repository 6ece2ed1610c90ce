/*
 * Screen for entering a new chimney: it edits the record currently set as the edit record of the
 * chimney table and proposes the next chimney name. A KesaHelper fills manufacturer and type
 * through two autocomplete fields. Next parses the numeric fields, checks and saves the record,
 * then either opens the configured chimney form or returns to editing.
 */
#region

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor.Engine;
using AlvaDor.Views.Activities;
using AlvaDor.Views.Helper;
using PDF.Engine;
using System;
using System.Collections.Generic;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using BraneRa;

#endregion

namespace AlvaDor.Views;

[Activity(Label = "Neue Abgasanlage", Icon = "@drawable/icon")]
public class ActNeuerFang : StandardActivity
{
  private AutoCompleteTextView actvKesaFangHersteller = null!;
  private AutoCompleteTextView actvKesaFangTyp = null!;
  private EditText etNeueBezeichnung = null!;

  /// <summary>
  /// The edit record taken in OnCreate; all field setters and the KesaHelper write into this
  /// instance.
  /// </summary>
  private RecordFang fang = null!;
  private KesaHelper? kesaHelper;

  #region Implementation of BaseViewActivity

  public override int GetViewId()
  {
    return (int)UnitTypeDefs.Klassezeichnungen.KO_FENSTER_NEUER_FANG;
  }

  protected override void LoadContentView()
  {
    SetContentView(Resource.Layout.ActNeuerFang);
  }

  protected override void OnCreate(Bundle? bundle)
  {
    base.OnCreate(bundle);
    fang = Ctrl?.Dm?.DmObjekt?.DtFaenge.GetEditRecord()!;

    actvKesaFangHersteller = FindViewById<AutoCompleteTextView>(Resource.Id.txKesaHersteller)!;
    actvKesaFangTyp = FindViewById<AutoCompleteTextView>(Resource.Id.txKesaType)!;

    etNeueBezeichnung = FindViewById<EditText>(Resource.Id.txFaNr)!;
    var tvDurchmesser1 = FindViewById<EditText>(Resource.Id.tvDurchm1);
    var tvDurchmesser2 = FindViewById<EditText>(Resource.Id.tvDurchm2);
    var tvFanghoehe = FindViewById<EditText>(Resource.Id.tvFanghoehe);
    // The diameter and height fields start with the record's current values.
    tvDurchmesser1.Text = fang.Durchmesser1.ToString();
    tvDurchmesser2.Text = fang.Durchmesser2.ToString();
    tvFanghoehe.Text = fang.Fanghoehe.ToString();

    if (etNeueBezeichnung != null!)
    {
      etNeueBezeichnung.EditTextSetter(s => fang.Bezeichnung = s, fang?.Bezeichnung, this, nameof(fang.Bezeichnung),
                                       Dm.MandatoryFeuerFields);
      // Each text change rebuilds the options menu, so the Next item follows whether a name is
      // entered.
      etNeueBezeichnung.TextChanged += (sender, e) => { this.InvalidateOptionsMenu(); };
      // The proposed name overwrites any existing one, both in the field and on the record.
      var nextName = Ctrl!.Dm!.DmObjekt!.DtFaenge.GetHighestFangNumber();
      etNeueBezeichnung.Text = nextName;
      fang.Bezeichnung = nextName;
    }

    FormatHelper.SetNavigationChain(etNeueBezeichnung, actvKesaFangHersteller, actvKesaFangTyp,
                                    tvDurchmesser1, tvDurchmesser2, tvFanghoehe);
  }

  protected override void DoOnNext()
  {
    try
    {
      // Blank fields are skipped, so the record keeps its previous value; other text is converted
      // with ToFloat.
      var strValue = FindViewById<EditText>(Resource.Id.tvDurchm1)!.Text;
      if (!string.IsNullOrEmpty(strValue))
      {
        fang.Durchmesser1 = strValue.ToFloat();
      }

      strValue = FindViewById<EditText>(Resource.Id.tvDurchm2)!.Text;
      if (!string.IsNullOrEmpty(strValue))
      {
        fang.Durchmesser2 = strValue.ToFloat();
      }

      strValue = FindViewById<EditText>(Resource.Id.tvFanghoehe)!.Text;
      if (!string.IsNullOrEmpty(strValue))
      {
        fang.Fanghoehe = strValue.ToFloat();
      }

      // Check, set as edit record and save run in this order on the same record, which then
      // becomes the selected detail record.
      Ctrl?.Dm?.DmObjekt?.DtFaenge.CheckRecord(fang);
      Ctrl?.Dm?.DmObjekt?.DtFaenge.SetEditRecord(fang);
      Ctrl?.Dm?.DmObjekt?.DtFaenge.SaveRecord(fang);
      Ctrl!.SelectedDetailRecord = fang;
      var mask = Ctrl.DevInfo?.Config.AndroidSettings.MaskeRauchfang;
      // With a configured chimney form, that form starts for the object's master record and this
      // chimney; otherwise this screen closes and the controller opens editing for its window id.
      if (!string.IsNullOrEmpty(mask))
      {
        var launcher = new FrmLauncher(Ctrl, this, true,
                                       new List<IRecBase> { Ctrl?.Dm?.DmObjekt?.MasterRecord! });
        launcher.StartFormular(mask, new BefundParams(Ctrl, fang));
      }
      else
      {
        Finish();
        Ctrl.DoEdit(GetViewId());
      }
    }
    catch (Exception e)
    {
      // Exceptions from parsing, saving or navigation are collected instead of propagating.
      SingletonProvider<ErrorCollector>.Instance.Add(e);
    }
  }

  #endregion

  #region LifeCycle

  protected override void OnResume()
  {
    // Created on every resume and unregistered in OnPause, so it acts only while the screen is
    // visible; its setters write the manufacturer name and id and the type name and id into the
    // record.
    kesaHelper = new KesaHelper(fang, this, actvKesaFangHersteller, actvKesaFangTyp,
                                s => fang.Fabrikat = s, i => fang.Kesaherstellerid = i,
                                a => fang.Fangtype = a, o => fang.Kesatypid = o,
                                nameof(fang.Fabrikat), Dm!.MandatoryFeuerFields);
    base.OnResume();
  }

  protected override void OnPause()
  {
    kesaHelper?.Unregister();
    base.OnPause();
  }

  #endregion

  #region Implementation of IOsharpContextMenu

  public override bool OnCreateOptionsMenu(IMenu menu)
  {
    MenuInflater.Inflate(Resource.Layout.MenuNext, menu);
    // Next is enabled at full opacity only when a name is entered; otherwise it is disabled and
    // dimmed to alpha 130 of 255.
    if (etNeueBezeichnung != null! && etNeueBezeichnung.Text.Length > 0)
    {
      menu.FindItem(Resource.Id.itemWeiter)?.SetEnabled(true);
      menu.FindItem(Resource.Id.itemWeiter)?.Icon?.SetAlpha(255);
    }
    else
    {
      menu.FindItem(Resource.Id.itemWeiter)?.SetEnabled(false);
      menu.FindItem(Resource.Id.itemWeiter)?.Icon?.SetAlpha(130);
    }

    return true;
  }

  #endregion
}
