/*
 * Waits for measurement data from a measuring device and returns Result.Ok to the caller once the
 * data is parsed into the active measurement data module. OnCreate refuses databases older than
 * the required version. GetResults then turns the exchanged device number into its list of
 * interface codes, keeps the first helper whose device check succeeds, and asks it for results
 * without a dialog. The data can arrive by several routes: OnResume polling the helper, an HTTP
 * callback, a new intent, or an activity result. Each success parses the data, converts it to
 * emission values, sets Ok and finishes, while AwaitsResult gates the polling path.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using BraneRa;
using PDF.Engine.DataModuls;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records.Anlage.MessungHandler;
using DataModulMessungen = AlvaDor.Engine.DataDetailAnlage;

namespace AlvaDor.Views.Formular
{
    /// <summary>
    /// SingleTop launch mode delivers a repeated start of this activity to OnNewIntent instead of
    /// creating a second instance.
    /// </summary>
    [Activity(Label = "Warte auf Messdaten", Icon = "@drawable/icon", LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class FrmActMessung : FrmPreserveActivity, IMessungActivity, IOnHttpResultReceiver
    {
        private DataModulMessungen dmm;

        /// <summary>
        /// Read by OnReceivingHTTPResults; nothing in this class sets it.
        /// </summary>
        public string HttpResult { get; set; }
        private MessgeraeteAppHelper mgAh;

        public MessgeraeteAppHelper MgAh => mgAh;


        public bool AwaitsResult { get; set; }

        /// <summary>
        /// Null when the data provider's used module does not implement IDataModulMessungen.
        /// </summary>
        public IDataModulMessungen Dmm => Ctrl.DataProvider.UsedDataModul as IDataModulMessungen;


        public bool ViewReady { get; set; }


        /// <summary>
        /// Runs on every resume, and nothing happens until AwaitsResult is set and a helper has
        /// been chosen. EuroSoft and Testo 300 helpers return raw data that is parsed here. For a
        /// Woehler helper only GetWoehlerResult is called, and the method returns without
        /// finishing. Any other helper leaves the result empty, so the activity keeps waiting.
        /// </summary>
        public void ReceiveResult()
        {
            try
            {
                if (AwaitsResult && MgAh != null)
                {
                    string result = "";
                    if (MgAh is EuroSoftMessgeraeteAppHelper)
                    {
                        result = ((EuroSoftMessgeraeteAppHelper)MgAh).GetEuroSoftResult();
                    }
                    else if (MgAh is IWoehlerMessgeraeteHelper)
                    {
                        IWoehlerMessgeraeteHelper helper = (IWoehlerMessgeraeteHelper)MgAh;
                        helper.GetWoehlerResult();
                        return;
                    }
                    else if (MgAh is Testo300MessgeraeteAppHelper)
                    {
                        result = ((Testo300MessgeraeteAppHelper)MgAh).GetTestoResult();
                    }

                    // Empty data or a failed parse leaves the activity open, so a later resume can
                    // try again.
                    if (string.IsNullOrEmpty(result) || !Dmm.DatenMessungen.FillData(result, LorleVel.UnitTypeDefs.MessungsParser.qCAL))
                    {
                        return;
                    }

                    Dmm.DatenMessungen.ValuesToEmission();
                    AwaitsResult = false;
                    SetResult(Result.Ok);
                    Finish();
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// Same parse-and-finish step as ReceiveResult, fed from HttpResult instead of from a
        /// helper.
        /// </summary>
        public void OnReceivingHTTPResults()
        {
            if (string.IsNullOrEmpty(HttpResult) || !Dmm.DatenMessungen.FillData(HttpResult, LorleVel.UnitTypeDefs.MessungsParser.qCAL))
            {
                return;
            }

            Dmm.DatenMessungen.ValuesToEmission();
            AwaitsResult = false;
            SetResult(Result.Ok);
            Finish();
        }

        public override int GetViewId() => 907;

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.FrmActMessung);
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // DbVersion is compared as an integer; anything below 22205 shows a non-cancelable
            // warning whose button finishes the activity, and setup stops there.
            if ((int)Ctrl.DevInfo.DbLoader.DbVersion < 2_2205)
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Warnung");
                alert.SetMessage("Diese Funktion braucht mindestens eine Datenbank-Version 2.22.05.");
                alert.SetPositiveButton("Ok", delegate (object senderAlert, DialogClickEventArgs args)
                {
                    Finish();
                });
                Dialog dialog = alert.Create();
                dialog.SetCancelable(false);
                dialog.Show();
                return;
            }

            FindViewById<Button>(Resource.Id.btnCancel).Click += delegate
            {
                Finish();
            };

            // The flag comes from the starting intent; without extras it keeps its default of
            // false, which turns off the polling in ReceiveResult.
            if (Intent?.Extras != null)
            {
                AwaitsResult = Intent.Extras.GetBoolean("awaitsResult", false);
            }

            await GetResults();
        }

        private async Task GetResults()
        {
            try
            {
                if (Ctrl.ExchangeObject == null)
                {
                    Finish();
                    return;
                }

                // The exchanged object is taken as the device number; its interface codes are
                // tried in the order returned.
                int messgeraet = Convert.ToInt32(Ctrl.ExchangeObject);

                System.Collections.Generic.List<int> lstInt = Dmm.GetMessgeraetSchnittstelle(messgeraet);

                if (lstInt == null || lstInt.Count <= 0)
                {
                    Finish();
                    return;
                }

                // mgAh ends as the first helper whose CheckMessgeraet is true; unknown interface
                // codes and unavailable devices are skipped, and if none succeeds the activity
                // finishes.
                foreach (int intSchnittstelle in lstInt)
                {
                    var helper = GetHelper(intSchnittstelle);
                    if (helper == null)
                    {
                        mgAh = null;
                        continue;
                    }
                    
                    bool messgeraetVerfuegbar = helper.CheckMessgeraet();
                    if (messgeraetVerfuegbar)
                    {
                        mgAh = helper;
                        break;
                    }
                    else
                        mgAh = null;
                }

                if (MgAh == null)
                {
                    Finish();
                    return;
                }

                await MgAh.GetResultsWithoutDialog(messgeraet);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                Finish();
            }
        }

        /// <summary>
        /// Maps an interface code to a new helper bound to this activity; codes outside 1 to 8
        /// return null.
        /// </summary>
        private MessgeraeteAppHelper GetHelper(int messgeraet)
        {
            MessgeraeteAppHelper helper = null;
            if (messgeraet == 1)
            {
                helper = new Mru4UMessgeraeteAppHelper(this);
            }
            else if (messgeraet == 4)
            {
                helper = new EuroSoftMessgeraeteAppHelper(this);
            }
            else if (messgeraet == 5)
            {
                helper = new WoehlerMessgeraeteAppHelper(this);
            }
            else if (messgeraet == 6)
            {
                helper = new Woehler450MessgeraeteAppHelper(this);
            }
            else if (messgeraet == 3)
            {
                helper = new TestoMessgeraeteAppHelper(this);
            }
            else if (messgeraet == 2)
            {
                helper = new Testo330IMessgeraeteAppHelper(this);
            }
            else if (messgeraet == 7)
            {
                helper = new Testo300MessgeraeteAppHelper(this);
            }
            else if (messgeraet == 8) // ecom
            {
                helper = new EcomMessgeraeteAppHelper(this);
            }

            return helper;
        }

        /// <summary>
        /// Stores the flag under the same key that the intent extra uses.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("awaitsResult", AwaitsResult);
        }

        /// <summary>
        /// Next and Back both finish without setting a result, so the caller gets Android's default
        /// canceled result unless one was set earlier.
        /// </summary>
        protected override void DoOnNext()
        {
            Finish();
        }

        protected override void DoOnBack(bool hardwareButtonPressed)
        {
            Finish();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // The new intent itself is not inspected; the data already in the module is converted,
            // and the activity finishes with Ok.
            Dmm.DatenMessungen.ValuesToEmission();
            AwaitsResult = false;
            SetResult(Result.Ok);
            Finish();
        }

        protected override void OnActivityResult(int requestCode, Result result, Intent data)
        {
            base.OnActivityResult(requestCode, result, data);
            // Only request code 707 with an Ok result and a data URI is handled; the URI is
            // rebuilt from its scheme and encoded scheme-specific part and passed to the parser as
            // text.
            if (requestCode == 707 && result == Result.Ok && data?.Data != null)
            {
                string uri = data.Data.Scheme + ":" + data.Data.EncodedSchemeSpecificPart;
                if (!Dmm.DatenMessungen.FillData(uri, MessungsParser.qCAL))
                {
                    return;
                }
                Dmm.DatenMessungen.ValuesToEmission();
                SetResult(Result.Ok);
                Finish();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            ReceiveResult();
        }

        /// <summary>
        /// Overrides the base version, so destroying this activity does not call the form data
        /// module's PreserveData.
        /// </summary>
        protected override void PreserveData()
        {

        }

        /// <summary>
        /// Finishes with Ok without parsing anything.
        /// </summary>
        public void RefreshMessung()
        {
            SetResult(Result.Ok);
            Finish();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to Activity.RunOnUiThread, so the HTTP
        /// receiver can post work to the UI thread.
        /// </summary>
        void IOnHttpResultReceiver.RunOnUiThread(System.Action action)
        {
            base.RunOnUiThread(action);
        }
    }
}
