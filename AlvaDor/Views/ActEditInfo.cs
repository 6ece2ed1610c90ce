/*
 * Edits the free texts, visit time window, recording date and preferred weekday of one object
 * record on an Android screen. OnCreate takes the record from one of two places: the global
 * content holder, when the saved state carries the "Objekt" tag that WriteRecordToContentHolder
 * writes, or else the first row of the object table. LoadEditFields then copies the record's
 * values into fields and views. Date and time pickers change only the private fields and refresh
 * the labels through UpdateDisplay. StoreRecord later copies fields and view texts back into the
 * record, and SaveChanges persists it.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using BraneRa;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views
{
  [Activity(Label = "Texte bearbeiten", Icon = "@drawable/icon")]
  // -------------------------------------------------------------------
  public class ActEditInfo : ActEditBase
  {
    /// <summary>
    /// Working copies of the record's date and time values; the pickers change only these, and they
    /// reach the record only when StoreRecord runs.
    /// </summary>
    private DateTime? aufnahme;
    private short? bisZeit;
    private RecordObjekt objekt;
    private short? vonZeit;

    public override Int32 GetViewId()
    {
      return UnitTypeDefs.VIEW_EDITINFO;
    }
    // -------------------------------------------------------------------
    protected override void LoadContentView()
    {
      SetContentView(Resource.Layout.ActEditInfo);
    }
    // -------------------------------------------------------------------
    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      AttachDialogButtons();

      // The time labels act as buttons; each click opens a picker seeded with the current field
      // value.
      var tv = FindViewById<TextView>(Resource.Id.tvVonZeit);
      if (tv != null)
        tv.Click += VonZeitSelectClick;

      tv = FindViewById<TextView>(Resource.Id.tvBisZeit);
      if (tv != null)
        tv.Click += BisZeitSelectClick;

      FindViewById<Button>(Resource.Id.btnDatum)
        .Click += AufnahmeSelectOnClick;

      var content = SingletonProvider<GlobalContentHolder>.Instance;

      // After recreation the edited record comes from the holder instead of the table, so unsaved
      // edits survive; the tag is then removed from the bundle.
      if (bundle != null && bundle.GetString("EditRecord") == "Objekt")
      {
        objekt = content.EditRecord as RecordObjekt;
        bundle.Remove("EditRecord");
      }
      else
        objekt = Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0];

      LoadEditFields();
      UpdateDisplay();
    }
    // -------------------------------------------------------------------
    protected override void WriteRecordToContentHolder(Bundle bundle)
    {
      bundle.PutString("EditRecord", "Objekt");
      SingletonProvider<GlobalContentHolder>.Instance.EditRecord = objekt;
    }
    // -------------------------------------------------------------------
    void AufnahmeSelectOnClick(object sender, EventArgs e)
    {
      // The callback stores the picked date in the field and relabels the button; the record
      // itself is not touched here.
      DatePickerFragment.NewInstance(aufnahme,
        datum =>
        {
          aufnahme = datum;
          UpdateDisplay();
        }).Show(SupportFragmentManager, DatePickerFragment.TagStr);
    }
    // -------------------------------------------------------------------
    void VonZeitSelectClick(object sender, EventArgs e)
    {
      // The stored short value is turned into a TimeSpan for the picker, and the picked hours and
      // minutes are turned back with Time2VonZeit, so the field keeps the record's format.
      TimePickerFragment.NewInstance(vonZeit.VonZeit2TimeSpan(),
        time =>
        {
          vonZeit = time.Hours.Time2VonZeit(time.Minutes);
          UpdateDisplay();
        }).Show(SupportFragmentManager, TimePickerFragment.TagStr);
    }
    // -------------------------------------------------------------------
    void BisZeitSelectClick(object sender, EventArgs e)
    {
      // Same round trip as VonZeitSelectClick, for the end of the time window.
      TimePickerFragment.NewInstance(bisZeit.VonZeit2TimeSpan(),
        time =>
        {
          bisZeit = time.Hours.Time2VonZeit(time.Minutes);
          UpdateDisplay();
        }).Show(SupportFragmentManager, TimePickerFragment.TagStr);
    }
    // -------------------------------------------------------------------
    protected void UpdateDisplay()
    {
      // Labels come only from the fields, so this must run after LoadEditFields and after every
      // picker callback.
      FindViewById<TextView>(Resource.Id.tvVonZeit).Text = vonZeit.VonZeit2Str();
      FindViewById<TextView>(Resource.Id.tvBisZeit).Text = bisZeit.VonZeit2Str();
      FindViewById<Button>(Resource.Id.btnDatum).Text = aufnahme.ToFormatString("dd.MM.yyyy");
    }
    // -------------------------------------------------------------------
    private void LoadEditFields()
    {
      // Texte vorladen
      vonZeit = objekt.Vonzeit;
      bisZeit = objekt.Biszeit;
      aufnahme = objekt.Aufnahme;
      FindViewById<TextView>(Resource.Id.tvNotiz).Text = objekt.Freitext;
      FindViewById<TextView>(Resource.Id.tvVereinbarung).Text = objekt.Vereinbarung;
      FindViewById<TextView>(Resource.Id.tvMitarbeiternotiz).Text = objekt.Mitarbeiternotiz;

      // Wochentagliste einrichten
      var sp = FindViewById<Spinner>(Resource.Id.spWunschtag);
      // A list position equals the stored weekday number: 0 is the empty entry for no preference,
      // 1 is Montag, up to 6 for Samstag.
      var adp = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, new[] { "", "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag" });
      sp.Adapter = adp;
      var tag = objekt.Wunschtag;
      // Null selects the empty entry, 3 selects Mittwoch, and values above 6 make no SetSelection
      // call.
      if (!tag.HasValue)
        sp.SetSelection(0);
      else if ((tag ?? 7) <= 6)
        sp.SetSelection(tag.Value);
    }
    // -------------------------------------------------------------------
    protected override Boolean SaveChanges()
    {
      // StoreRecord writes into objekt before the save, so if SaveRecord throws, the message is
      // shown, false is returned and objekt already holds the edited values.
      try
      {
        StoreRecord();
        Ctrl.Dm.DmObjekt.DtObjekt.SaveRecord(objekt);
        return true;
      }
      catch (Exception ex)
      {
        Ctrl.DisplayMessage(ex.Message, "Fehler", MessageTyp.Error);
        return false;
      }
    }
    // -------------------------------------------------------------------
    protected override void StoreRecord()
    {
      // Mirrors LoadEditFields: choosing Freitag stores 5, and position 0 becomes null.
      short? tag = (short)FindViewById<Spinner>(Resource.Id.spWunschtag).SelectedItemPosition;
      if ((tag ?? 6) == 0)
        tag = null;

      objekt.Freitext = FindViewById<EditText>(Resource.Id.tvNotiz).Text;
      objekt.Vereinbarung = FindViewById<EditText>(Resource.Id.tvVereinbarung).Text;
      objekt.Mitarbeiternotiz = FindViewById<EditText>(Resource.Id.tvMitarbeiternotiz).Text;
      objekt.Vonzeit = vonZeit;
      objekt.Biszeit = bisZeit;
      objekt.Wunschtag = tag;
      objekt.Aufnahme = aufnahme;
    }
  }
}
