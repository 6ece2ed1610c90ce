/*
 * Lets the user edit a person's three phone numbers, their SMS flags, the email address and the
 * email invoice permission, and dial any of the numbers. The data sits in a DatenEditTelNr built
 * from the controller's ExchangeObject, or restored from GlobalContentHolder after a state save,
 * and LoadEditFields copies its RecPerson into the widgets. SaveChanges first validates the email
 * in WriteRecord, then StoreRecord copies the widgets back and DatenEditTelNr.SaveChanges persists
 * them.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;

using AlvaDor.Engine;
using LorleVel;
using MeldaVex.DBConnection;
using QuaneNo.Records;
using ValreVio;
using MeldaVex.DBLoader;

namespace AlvaDor.Views
{
    [Activity(Label = "Telefonnummern bearbeiten", Icon = "@drawable/icon")]
    public class ActEditTelefon : ActEditBase
    {
        DatenEditTelNr dmTel;
        /// <summary>
        /// Area code kept from the loaded person and combined with each number when dialling.
        /// </summary>
        string vorwahl;

        public override int GetViewId() { return (int)(enMobileView.WvEditTel); }

        protected override void LoadContentView() { SetContentView(Resource.Layout.ActEditTelefon); }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AttachDialogButtons();

            var gHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            if (bundle != null && bundle.GetString("EditRecord") == "Telefon")
            {
                dmTel = gHolder.EditRecord as DatenEditTelNr;
                bundle.Remove("EditRecord");
            }
            else { dmTel = new DatenEditTelNr(Ctrl, Ctrl.ExchangeObject as TwoObjects); }
            LoadEditFields(dmTel?.RecPerson);
        }

        protected override void WriteRecordToContentHolder(Bundle bundle)
        {
            bundle.PutString("EditRecord", "Telefon");
            var gHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            gHolder.EditRecord = dmTel;
        }

        protected virtual void LoadEditFields(IRecPerson rec)
        {
            // With no person the fields stay empty and the dial buttons get no handlers.
            if (rec == null) { return; }
            vorwahl = rec.Vorwahl;
            FindViewById<EditText>(Resource.Id.tvTel1).Text = rec.Tel1;
            FindViewById<EditText>(Resource.Id.tvTel2).Text = rec.Tel2;
            FindViewById<EditText>(Resource.Id.tvTel3).Text = rec.Tel3;
            FindViewById<EditText>(Resource.Id.tvEmail).Text = rec.Email;
            FindViewById<CheckBox>(Resource.Id.cbSms1).Checked = rec.Sms1;
            FindViewById<CheckBox>(Resource.Id.cbSms2).Checked = rec.Sms2;
            FindViewById<CheckBox>(Resource.Id.cbSms3).Checked = rec.Sms3;
            FindViewById<CheckBox>(Resource.Id.cbSmsEmail).Checked = rec.SmsEmail;
            // Checked when either bit of mask 0x81 is set in Emailpermission; a null value counts
            // as unchecked.
            FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked = rec.Emailpermission.HasValue && ((rec.Emailpermission.Value & 0x81) > 0);
            // Each handler reads the field's text at click time, so an edited but unsaved number
            // is the one dialled.
            FindViewById<ImageButton>(Resource.Id.btnTel1).Click += (o, args) =>
                                                                    {
                                                                        OnClickTelBtn(FindViewById<EditText>(Resource.Id.tvTel1).Text);
                                                                    };
            FindViewById<ImageButton>(Resource.Id.btnTel2).Click += (o, args) =>
                                                                    {
                                                                        OnClickTelBtn(FindViewById<EditText>(Resource.Id.tvTel2).Text);
                                                                    };
            FindViewById<ImageButton>(Resource.Id.btnTel3).Click += (o, args) =>
                                                                    {
                                                                        OnClickTelBtn(FindViewById<EditText>(Resource.Id.tvTel3).Text);
                                                                    };
        }

        private void OnClickTelBtn(string telNr)
        {
            // ToTel joins area code and number; an empty result means there is nothing to dial.
            string numberTel = RecPerson.ToTel(vorwahl, telNr);
            if (string.IsNullOrEmpty(numberTel)) { return; }
            Android.Net.Uri call = Android.Net.Uri.Parse("tel:" + numberTel);
            // ActionDial opens the dialer with the number filled in and leaves placing the call to
            // the user.
            Intent intent = new Intent(Intent.ActionDial, call);
            StartActivity(intent);
        }

        protected override bool SaveChanges()
        {
            try
            {
                // A false from WriteRecord means validation failed and its message was already
                // shown, so nothing is saved.
                if (WriteRecord())
                {
                    dmTel.SaveChanges();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Ctrl.DisplayMessage(ex.Message, "Fehler");
                return false;
            }
        }

        bool WriteRecord()
        {
            string email = FindViewById<EditText>(Resource.Id.tvEmail).Text;
            // The email is accepted when empty, unchanged from the stored one, valid per
            // EmailChecker, or the word "Nein" in any letter case; only otherwise is the save
            // refused.
            if (!string.IsNullOrEmpty(email) && !email.Equals(dmTel.RecPerson.Email)
                                                       && !EmailChecker.CheckEmail(email)
                                                       && !email.Equals("Nein", StringComparison.InvariantCultureIgnoreCase))
            {
                Ctrl.DisplayMessage("Emailadresse ist ungültig!", "Fehler");
                return false;
            }
            StoreRecord();
            return true;
        }

        protected override void StoreRecord()
        {
            dmTel.RecPerson.Tel1 = FindViewById<EditText>(Resource.Id.tvTel1).Text;
            dmTel.RecPerson.Tel2 = FindViewById<EditText>(Resource.Id.tvTel2).Text;
            dmTel.RecPerson.Tel3 = FindViewById<EditText>(Resource.Id.tvTel3).Text;
            dmTel.RecPerson.Sms1 = FindViewById<CheckBox>(Resource.Id.cbSms1).Checked;
            dmTel.RecPerson.Sms2 = FindViewById<CheckBox>(Resource.Id.cbSms2).Checked;
            dmTel.RecPerson.Sms3 = FindViewById<CheckBox>(Resource.Id.cbSms3).Checked;
            dmTel.RecPerson.SmsEmail = FindViewById<CheckBox>(Resource.Id.cbSmsEmail).Checked;
            dmTel.RecPerson.Email = FindViewById<EditText>(Resource.Id.tvEmail).Text;
            // Starts from the stored value so its other bits carry over; null starts as 0.
            int number = dmTel.RecPerson.Emailpermission ?? 0;
            // Both mask bits are set only with a non-empty email and the box checked; otherwise
            // they are cleared, along with any bit above 0x1FF. Example: stored 0x83 with the box
            // unchecked gives 0x83 & 0x17E = 0x02.
            if (!string.IsNullOrEmpty(dmTel.RecPerson.Email) && FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked)
            {
                number |= 0x81;
            }
            else { number &= 0x1FF & ~0x81; }
            // A result of 0 is stored as null rather than 0.
            dmTel.RecPerson.Emailpermission = number != 0 ? (short?) number : null;
        }
    }
}
