/*
 * Edits the address and contact data of one person on an Android screen and saves it through a
 * DataDetailPerson instance. OnCreate builds that data object, and PrepareEditRecord then gets the
 * record in one of two ways. It restores a record from the global content holder when the saved
 * state carries the "Person" tag written by WriteRecordToContentHolder; otherwise it loads the
 * person whose id arrives in Ctrl.ExchangeObject. LoadEditFields fills the views and wires
 * auto-complete lists for PLZ, Ort and street, and on focus loss TvPlzFocusChange narrows the Ort
 * and street lists to the entered PLZ or fills a PLZ from the Ort. StoreRecord validates the views
 * and copies them back, and SaveChanges persists the record.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AlvaDor.Engine;
using AlvaDor.Views.Adapter;
using BraneRa;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views
{
  [Activity(Label = "Adressdaten bearbeiten", Icon = "@drawable/icon")]
  // -------------------------------------------------------------------
  public class ActEditPerson : ActEditBase
  {
    /// <summary>
    /// Loads the person and supplies the PLZ, Ort and street lists; it is created in OnCreate
    /// before PrepareEditRecord, which needs it.
    /// </summary>
    private DataDetailPerson dmPerson;
    private AutoCompleteTextView tvOrt;
    private AutoCompleteTextView tvPlz;
    private AutoCompleteTextView tvStrasse;

    // -------------------------------------------------------------------
    protected IRecPerson RecPerson { get; private set; }


    public override int GetViewId() => 110;
    // -------------------------------------------------------------------
    protected override void LoadContentView()
    {
      SetContentView(Resource.Layout.ActEditPerson);
    }
    // -------------------------------------------------------------------
    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      AttachDialogButtons();

      dmPerson = new DataDetailPerson(Ctrl);
      // The record must exist before LoadEditFields, which reads all its fields; TvPlzFocusChange
      // later compares against it.
      RecPerson = PrepareEditRecord(Ctrl.ExchangeObject, bundle);
      LoadEditFields(RecPerson);
    }
    // -------------------------------------------------------------------
    protected override void WriteRecordToContentHolder(Bundle bundle)
    {
      bundle.PutString("EditRecord", "Person");
      SingletonProvider<GlobalContentHolder>.Instance.EditRecord = RecPerson;
    }
    // -------------------------------------------------------------------
    protected virtual IRecPerson PrepareEditRecord(Object personId, Bundle bundle)
    {
      var content = SingletonProvider<GlobalContentHolder>.Instance;
      // After recreation the edited record comes from the holder so unsaved edits survive, and the
      // tag is removed from the bundle. Otherwise the person is loaded, with a null id when the
      // exchange object is not an Int32, and the first match, or null when none is found, becomes
      // the edit record.
      if (bundle != null && bundle.GetString("EditRecord") == "Person")
      {
        RecPerson = content.EditRecord as IRecPerson;
        bundle.Remove("EditRecord");
      }
      else
      {
        // Person einladen
        dmPerson.PrepareId(personId as Int32?);
        dmPerson.Open();

        // Person in den Edit-Record kopieren.
        dmPerson.SetEditRecord(dmPerson.Persons.Count > 0 ? dmPerson.Persons[0] : null);
        RecPerson = dmPerson.GetEditRecord();
      }
      return RecPerson;
    }
    // -------------------------------------------------------------------
    protected virtual void LoadEditFields(IRecPerson rec)
    {
      // Adresse
      FindViewById<EditText>(Resource.Id.tvAnrede).Text = rec.Anrede;
      FindViewById<EditText>(Resource.Id.tvTitel).Text = rec.Titel;
      FindViewById<EditText>(Resource.Id.tvVorname).Text = rec.Vorname;
      FindViewById<EditText>(Resource.Id.tvName1).Text = rec.Name1;
      FindViewById<EditText>(Resource.Id.tvName2).Text = rec.Name2;
      FindViewById<EditText>(Resource.Id.tvName3).Text = rec.Name3;
      FindViewById<EditText>(Resource.Id.tvHnr).Text = rec.Hausnr;

      // Kontaktdaten
      FindViewById<EditText>(Resource.Id.tvTel1).Text = rec.Tel1;
      FindViewById<EditText>(Resource.Id.tvTel2).Text = rec.Tel2;
      FindViewById<EditText>(Resource.Id.tvTel3).Text = rec.Tel3;
      FindViewById<EditText>(Resource.Id.tvEmail).Text = rec.Email;
      FindViewById<CheckBox>(Resource.Id.cbSms1).Checked = rec.Sms1;
      FindViewById<CheckBox>(Resource.Id.cbSms2).Checked = rec.Sms2;
      FindViewById<CheckBox>(Resource.Id.cbSms3).Checked = rec.Sms3;
      FindViewById<CheckBox>(Resource.Id.cbSmsEmail).Checked = rec.SmsEmail;
      FindViewById<EditText>(Resource.Id.tvEmail2).Text = rec.Email2;
      // Checked when bit 0 or bit 7 (mask 129) is set, for example for 1, 128 or 129; StoreRecord
      // sets or clears both bits together.
      FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked = rec.Emailpermission.HasValue && (rec.Emailpermission.Value & 129) > 0;

      // Plz-Adapter prepare & fill text
      tvPlz = FindViewById<AutoCompleteTextView>(Resource.Id.tvPlz);
      var adp = new AdpActv(this, dmPerson.PlzList.ToArray());
      // PLZ suggestions appear after two typed characters and Ort suggestions after one; both
      // fields share one focus handler.
      tvPlz.Threshold = 2;
      tvPlz.Adapter = adp;
      tvPlz.Text = rec.Plz;
      tvPlz.FocusChange += TvPlzFocusChange;

      // Ort-adapter prepare & fill text
      tvOrt = FindViewById<AutoCompleteTextView>(Resource.Id.tvOrt);
      adp = new AdpActv(this, dmPerson.OrtList.ToArray());
      tvOrt.Threshold = 1;
      tvOrt.Adapter = adp;
      tvOrt.Text = rec.Ort;
      tvOrt.FocusChange += TvPlzFocusChange;

      tvStrasse = FindViewById<AutoCompleteTextView>(Resource.Id.tvStrasse);
      tvStrasse.Text = rec.Strasse;
      // Runs the street check for the stored PLZ, so a stored street missing from that list is
      // replaced or cleared on load.
      LoadStrassen(rec.Plz);
    }
    // -------------------------------------------------------------------
    private void TvPlzFocusChange(object sender, View.FocusChangeEventArgs e)
    {
      // Whenever a text field with AutoCompleteObject loses focus we check
      // if a full text has been entered to provide the adapter with all available
      // values of the new context.

      if (e.HasFocus)
        return;

      // RecPerson.Plz is written only in StoreRecord, so this compares against the loaded PLZ;
      // leaving that value in place keeps the current lists.
      if (sender == tvPlz && !tvPlz.Text.Equals(RecPerson.Plz))
      {
        var ortListe = dmPerson.OrteZurPlz(tvPlz.Text);
        var adp = new AdpActv(this, ortListe.ToArray());
        tvOrt.Adapter = adp;
        // An Ort valid for the new PLZ is kept; otherwise it becomes the only candidate when there
        // is exactly one, and is emptied otherwise.
        if (!ortListe.Contains(tvOrt.Text))
          tvOrt.Text = ortListe.Count == 1 ? ortListe.FirstOrDefault() : "";

        LoadStrassen(tvPlz.Text);
      }
      else if (sender == tvOrt && String.IsNullOrEmpty(tvPlz.Text))
      {
        // A PLZ is derived from the Ort only while the PLZ field is empty: one match is filled in,
        // several or none leave it empty, and the street list follows the result.
        var plzList = dmPerson.PlzZumOrt(tvOrt.Text);
        if (!plzList.Contains(tvPlz.Text))
          tvPlz.Text = plzList.Count == 1 ? plzList.FirstOrDefault() : "";

        LoadStrassen(tvPlz.Text);
      }
    }
    // -------------------------------------------------------------------
    private void LoadStrassen(String plz)
    {
      // Replaces the street adapter for the given PLZ and keeps the typed street only if it is in
      // the new list; with exactly one candidate that street is filled in, otherwise the field is
      // emptied.
      var strassenListe = dmPerson.StrassenZumOrt(plz);
      var adp = new AdpActv(this, strassenListe.ToArray());
      tvStrasse.Threshold = 1;
      tvStrasse.Adapter = adp;

      if (!strassenListe.Contains(tvStrasse.Text))
        tvStrasse.Text = strassenListe.Count == 1 ? strassenListe.FirstOrDefault() : "";
    }
    // -------------------------------------------------------------------
    protected override Boolean SaveChanges()
    {
      // Validation errors from StoreRecord land in the same catch as save errors, so their text is
      // shown and false is returned.
      try
      {
        StoreRecord();
        dmPerson.SaveRecord(RecPerson);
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
      // Each failed check throws before anything is written to the record, and its message is what
      // SaveChanges displays.
      if (String.IsNullOrEmpty(tvPlz.Text))
        throw new Exception("PLZ ungültig!");
      if (String.IsNullOrEmpty(tvOrt.Text))
        throw new Exception("Ort ungültig!");
      if (String.IsNullOrEmpty(tvStrasse.Text))
        throw new Exception("Straße ungültig!");

      RecPerson.Plz = tvPlz.Text;
      RecPerson.Ort = tvOrt.Text;
      RecPerson.Strasse = tvStrasse.Text;

      RecPerson.Anrede = FindViewById<EditText>(Resource.Id.tvAnrede).Text;
      RecPerson.Titel = FindViewById<EditText>(Resource.Id.tvTitel).Text;
      RecPerson.Vorname = FindViewById<EditText>(Resource.Id.tvVorname).Text;
      RecPerson.Name1 = FindViewById<EditText>(Resource.Id.tvName1).Text;
      RecPerson.Name2 = FindViewById<EditText>(Resource.Id.tvName2).Text;
      RecPerson.Name3 = FindViewById<EditText>(Resource.Id.tvName3).Text;
      RecPerson.Hausnr = FindViewById<EditText>(Resource.Id.tvHnr).Text;

      RecPerson.Tel1 = FindViewById<EditText>(Resource.Id.tvTel1).Text;
      RecPerson.Tel2 = FindViewById<EditText>(Resource.Id.tvTel2).Text;
      RecPerson.Tel3 = FindViewById<EditText>(Resource.Id.tvTel3).Text;
      RecPerson.Email = FindViewById<EditText>(Resource.Id.tvEmail).Text;
      RecPerson.Email2 = FindViewById<EditText>(Resource.Id.tvEmail2).Text;
      RecPerson.Sms1 = FindViewById<CheckBox>(Resource.Id.cbSms1).Checked;
      RecPerson.Sms2 = FindViewById<CheckBox>(Resource.Id.cbSms2).Checked;
      RecPerson.Sms3 = FindViewById<CheckBox>(Resource.Id.cbSms3).Checked;
      RecPerson.SmsEmail = FindViewById<CheckBox>(Resource.Id.cbSmsEmail).Checked;

      // Only bits 0 and 7 (mask 129) belong to the checkbox: checking ORs them in, and unchecking
      // ANDs with a mask that keeps bits 1 to 6 and 8. For example, 2 checked gives 131, 131
      // unchecked gives 2, and 129 unchecked gives 0, which is stored as null.
      var flags = RecPerson.Emailpermission ?? 0;
      if (FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked)
        flags |= 0b0_1000_0001;
      else
        flags &= 0b1_0111_1110;
      RecPerson.Emailpermission = flags == 0 ? null : flags;
    }
  }
}
