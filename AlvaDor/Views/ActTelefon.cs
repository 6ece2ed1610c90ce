/*
 * Lists the phone numbers of the RecPerson found in Ctrl.ExchangeObject. Tapping a row either
 * opens an SMS composer or opens the dialer with that number. OnClickTelBtn tells the two cases
 * apart by comparing the id of the tapped button with the id of btnSms. MakeCall and MakeSms both
 * convert the number with ToPhoneNumber first and do nothing if the result is empty. Exceptions
 * during setup go to the ErrorCollector.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using BriteDor;
using BraneRa;
using System;
using LorleVel;
using QuaneNo.Records;
namespace AlvaDor.Views
{

    [Activity(Label = "Telefonnummern")]
    public class ActTelefon:ActivityBase 
    {
        private AdpTelefon adapter;
        private ListView listView;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_TELEFON;
        }
        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActTelefon);
        }
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                SupportActionBar?.SetDisplayHomeAsUpEnabled(false);
                RecPerson Person = Ctrl.ExchangeObject as RecPerson;
                listView = FindViewById<ListView>(Resource.Id.lvTelNr);
                // The adapter is created only when ExchangeObject is a RecPerson.
                if (Person != null)
                {
                    adapter = new AdpTelefon(new AdapterHostInfo(this, GetViewId(), false), Person.GetTelList());
                }
                listView.Adapter = adapter;
                adapter.OnClickRowItem += OnClickTelBtn;
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
        }
        protected override void DoOnNext()
        {
            Finish();
        }
        private void OnClickTelBtn(object sender, GetRowItemEventArgs e)
        {
            RecordTelNr rec = e.Item as RecordTelNr;
            if (rec == null)
                return;
            string telNr = rec.Endnummer;
            // The SMS button id is looked up in the activity's own view tree. Because every row
            // uses the same id, the id comparison decides between SMS and call.
            int btnSmsId = FindViewById<ImageButton>(Resource.Id.btnSms).Id;
            if ((sender as ImageButton)?.Id == btnSmsId)
            {
                MakeSms(telNr);
                return;
            }
            // Any sender other than the SMS button, including a non-ImageButton, leads to a call.
            MakeCall(telNr);
        }
        void MakeCall(string telNr)
        {
            string telText = telNr.ToPhoneNumber();
            if (string.IsNullOrEmpty(telText))
                return;

            Android.Net.Uri uri = Android.Net.Uri.Parse("tel:" + telText);
            // ActionDial opens the dialer with the number filled in, so the user still has to
            // place the call.
            Intent telIntent = new Intent(Intent.ActionDial, uri);
            base.StartActivity(telIntent);
        }
        void MakeSms(string telNr)
        {
            string telText = telNr.ToPhoneNumber();
            if (string.IsNullOrEmpty(telText))
                return;

            Android.Net.Uri uri = Android.Net.Uri.Parse("smsto:" + telText);
            // ActionSendto with a "smsto:" URI opens a messaging app addressed to the number.
            Intent smsIntent = new Intent(Intent.ActionSendto, uri);
            base.StartActivity(smsIntent);
        }
    }
}
