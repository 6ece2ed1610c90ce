/*
 * Edits one person's address record on an Android screen. OnCreate fetches the view model from the
 * controller, has it load the person, and copies the person's fields into the layout. The postal
 * code, place and street boxes are autocomplete fields whose suggestion lists depend on each
 * other, and they are refreshed whenever one of the first two loses focus. Saving copies every
 * widget back into the model and writes it, then either closes the screen or reports the error;
 * any registered result listener is notified in both cases.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LorleVel;
using AlvaDor.Views.Adapter;
using PDF.ViewModel;
using System;
using BraneRa;
using ValreVio;
using static LorleVel.UnitTypeDefs;
using MeldaVex.DBConnection;

namespace AlvaDor.Views
{
	[Activity(Label = "Adressdaten bearbeiten", Icon = "@drawable/icon")]
	public class FrmActEditPerson : ActEditBase
	{
		public override int GetViewId() { return (int)FrmViewId.ActEditPerson; }

		private AutoCompleteTextView tvOrt;
		private AutoCompleteTextView tvPlz;
		private AutoCompleteTextView tvStrasse;

		/// <summary>
		/// Set once in OnCreate; it is null when the controller holds no VmPersonBase for this view
		/// id, and then the form fields are never filled.
		/// </summary>
		VmPersonBase frmModel;
		protected VmPersonBase FrmModel { get { return frmModel; } }

		protected override void LoadContentView() { SetContentView(Resource.Layout.ActEditPerson); }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// The model is looked up by this activity's view id, so the controller must have it
			// registered before the activity starts.
			frmModel = Ctrl.GetViewModel(GetViewId()) as VmPersonBase;
			// The person must be loaded before LoadFormFields, which reads FrmModel.Person; the
			// dialog buttons are attached even when there is no model.
			FrmModel?.LoadPerson();
			AttachDialogButtons();
			if (FrmModel != null) LoadFormFields();
		}

		protected virtual void LoadFormFields()
		{
			FindViewById<EditText>(Resource.Id.tvAnrede).Text = FrmModel.Person.SPerson.Anrede;
			FindViewById<EditText>(Resource.Id.tvTitel).Text = FrmModel.Person.SPerson.Titel;
			FindViewById<EditText>(Resource.Id.tvVorname).Text = FrmModel.Person.SPerson.Vorname;
			FindViewById<EditText>(Resource.Id.tvName1).Text = FrmModel.Person.SPerson.Name1;
			FindViewById<EditText>(Resource.Id.tvName2).Text = FrmModel.Person.SPerson.Name2;
			FindViewById<EditText>(Resource.Id.tvName3).Text = FrmModel.Person.SPerson.Name3;
			FindViewById<EditText>(Resource.Id.tvHnr).Text = FrmModel.Person.SPerson.Hausnr;
			FindViewById<EditText>(Resource.Id.tvTel1).Text = FrmModel.Person.SPerson.Tel1;
			FindViewById<EditText>(Resource.Id.tvTel2).Text = FrmModel.Person.SPerson.Tel2;
			FindViewById<EditText>(Resource.Id.tvTel3).Text = FrmModel.Person.SPerson.Tel3;
			FindViewById<CheckBox>(Resource.Id.cbSms1).Checked = FrmModel.Person.SPerson.Sms1;
			FindViewById<CheckBox>(Resource.Id.cbSms2).Checked = FrmModel.Person.SPerson.Sms2;
			FindViewById<CheckBox>(Resource.Id.cbSms3).Checked = FrmModel.Person.SPerson.Sms3;
			FindViewById<CheckBox>(Resource.Id.cbSmsEmail).Checked = FrmModel.Person.SPerson.SmsEmail;
			FindViewById<EditText>(Resource.Id.tvEmail).Text = FrmModel.Person.SPerson.Email;
			FindViewById<EditText>(Resource.Id.tvEmail2).Text = FrmModel.Person.SPerson.Email2;
			// Checked when any bit of the mask 1+128 is set; a null permission value leaves the
			// box unchecked.
			FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked = FrmModel.Person.SPerson.Emailpermission.HasValue 
				&& (FrmModel.Person.SPerson.Emailpermission.Value & (1+128)) > 0;

			tvPlz = FindViewById<AutoCompleteTextView>(Resource.Id.tvPlz);
			// Suggestions start after two typed characters for the postal code, but after one for
			// the place.
			AdpActv adpPlz = new AdpActv(this, FrmModel.PlzList.ToArray());
			tvPlz.Threshold = 2;
			tvPlz.Adapter = adpPlz;
			tvPlz.Text = FrmModel.Person.SOrt.Plz;
			tvPlz.FocusChange += TvPlzFocusChange;

			tvOrt = FindViewById<AutoCompleteTextView>(Resource.Id.tvOrt);
			AdpActv adpOrt = new AdpActv(this, FrmModel.OrtList.ToArray());
			tvOrt.Threshold = 1;
			tvOrt.Adapter = adpOrt;
			tvOrt.Text = FrmModel.Person.SOrt.Ort;
			// Both boxes share one focus handler, which tells them apart by sender.
			tvOrt.FocusChange += TvPlzFocusChange;

			tvStrasse = FindViewById<AutoCompleteTextView>(Resource.Id.tvStrasse);
			tvStrasse.Text = FrmModel.Person.SAdresse.Strasse;
			// At load, street suggestions are filled for the stored postal code and place, and the
			// stored street is kept only if it is among them.
			LoadStrassen(FrmModel.Person.SOrt.Plz, FrmModel.Person.SOrt.Ort);
		}

		/// <summary>
		/// Runs when either autocomplete box loses focus. A postal code that differs from the
		/// stored one narrows the place list. A place is used to look up the code only when the
		/// code box is empty. Example: the code is changed and the lookup returns one place, so the
		/// place box takes it; with two places and the current place not among them, the place box
		/// is cleared.
		/// </summary>
		private void TvPlzFocusChange(object sender, View.FocusChangeEventArgs e)
		{
			if (!e.HasFocus)
			{
				if (sender == tvPlz && !tvPlz.Text.Equals(FrmModel.Person.SOrt.Plz))
				{
						// PLZ eingegeben
					var orte = FrmModel.OrteZurPlz(tvPlz.Text);
					tvOrt.Adapter = new AdpActv(this, orte.ToArray());
					if (!orte.Contains(tvOrt.Text))
						tvOrt.Text = orte.Count == 1 ? orte.FirstOrDefault() : "";
				}								
				else if (sender == tvOrt && string.IsNullOrEmpty(tvPlz.Text))
				{
						// Ort eingegeben
					var orte = FrmModel.PlzZumOrt(tvOrt.Text);
					if (!orte.Contains(tvPlz.Text))
						tvPlz.Text = orte.Count == 1 ? orte.FirstOrDefault() : "";
				}
				// Streets are reloaded only when both code and place are filled, whichever branch
				// ran.
				if (!string.IsNullOrEmpty(tvPlz.Text) && !string.IsNullOrEmpty(tvOrt.Text))
					LoadStrassen(tvPlz.Text, tvOrt.Text);
			}
		}

		/// <summary>
		/// Replaces the street suggestions with those for the given code and place. A current
		/// street that is not in the new list is replaced by the sole entry when there is exactly
		/// one, and cleared otherwise, so an empty result also clears it.
		/// </summary>
		private void LoadStrassen(string plz, string ort)
		{
			var strs = FrmModel.LoadStrassen(plz, ort).Select(p => p.Strasse).ToArray();
			AdpActv adpStrasse = new AdpActv(this, strs);
			tvStrasse.Threshold = 1;
			tvStrasse.Adapter = adpStrasse;
			if (!strs.Contains(tvStrasse.Text))
				tvStrasse.Text = strs.Count() == 1 ? strs.FirstOrDefault() : "";
		}

		/// <summary>
		/// StoreFields must run first so that WriteData sees the edits. On failure the screen stays
		/// open and shows the model's error text; on success it finishes.
		/// </summary>
		protected override bool SaveChanges()
		{
			StoreFields();
            bool result = (bool)FrmModel.WriteData();
            if (!result)
                Ctrl.DisplayMessage("Fehler beim Speichern der Adressdaten:\n" + FrmModel.ErrorMessage, "Fehler", MessageTyp.Error);
            else
                Finish();
            // The listener is notified with null whether or not the write succeeded.
            SingletonProvider<GlobalContentHolder>.Instance.ResultListener?.DoOnResult(null);
			return result;
		}

		protected virtual void StoreFields()
		{
            // The three autocomplete values are read from the fields cached in LoadFormFields, so
            // that method must have run.
            FrmModel.Person.SOrt.Plz = tvPlz.Text;
            FrmModel.Person.SOrt.Ort = tvOrt.Text;
            FrmModel.Person.SAdresse.Strasse = tvStrasse.Text;
			FrmModel.Person.SPerson.Anrede = FindViewById<EditText>(Resource.Id.tvAnrede).Text;
			FrmModel.Person.SPerson.Titel = FindViewById<EditText>(Resource.Id.tvTitel).Text;
			FrmModel.Person.SPerson.Vorname = FindViewById<EditText>(Resource.Id.tvVorname).Text;
			FrmModel.Person.SPerson.Name1 = FindViewById<EditText>(Resource.Id.tvName1).Text;
			FrmModel.Person.SPerson.Name2 = FindViewById<EditText>(Resource.Id.tvName2).Text;
			FrmModel.Person.SPerson.Name3 = FindViewById<EditText>(Resource.Id.tvName3).Text;
			FrmModel.Person.SPerson.Hausnr = FindViewById<EditText>(Resource.Id.tvHnr).Text;
			FrmModel.Person.SPerson.Tel1 = FindViewById<EditText>(Resource.Id.tvTel1).Text;
			FrmModel.Person.SPerson.Tel2 = FindViewById<EditText>(Resource.Id.tvTel2).Text;
			FrmModel.Person.SPerson.Tel3 = FindViewById<EditText>(Resource.Id.tvTel3).Text;
			FrmModel.Person.SPerson.Sms1 = FindViewById<CheckBox>(Resource.Id.cbSms1).Checked;
			FrmModel.Person.SPerson.Sms2 = FindViewById<CheckBox>(Resource.Id.cbSms2).Checked;
			FrmModel.Person.SPerson.Sms3 = FindViewById<CheckBox>(Resource.Id.cbSms3).Checked;
			FrmModel.Person.SPerson.SmsEmail = FindViewById<CheckBox>(Resource.Id.cbSmsEmail).Checked;
			FrmModel.Person.SPerson.Email = FindViewById<EditText>(Resource.Id.tvEmail).Text;
			FrmModel.Person.SPerson.Email2 = FindViewById<EditText>(Resource.Id.tvEmail2).Text;
            // Example: a stored null becomes 0. With the box unchecked, 0 & ~mask stays 0 and is
            // written back as null. With the box checked, only the two flags are added and the
            // other stored bits are kept.
            int emailI = FrmModel.Person.SPerson.Emailpermission??0; // keep currently stored values
            if (FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked)
                emailI = emailI | (short)(EMailPermissions.Rechnung | EMailPermissions.Email); // set the two true 
            else
                emailI = emailI &  (short)(~(EMailPermissions.Rechnung | EMailPermissions.Email)); // set only those two false
            // Zero is stored as null, so clearing the last bit removes the value rather than
            // storing 0.
            FrmModel.Person.SPerson.Emailpermission = emailI != 0 ? (short?)emailI : null;
		}
	}
}
