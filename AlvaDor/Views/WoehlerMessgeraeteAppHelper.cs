/*
 * Connects the measurement activity to an external measuring-device app in three ways. SwitchTo
 * writes a start file, launches the app and posts to a local HTTP endpoint. SwitchToAsync scans a
 * QR code and parses its text, and GetWoehlerResult polls the endpoint in a background task until
 * it gets parsable data. Both switch methods first replace messAct.Dmm.DatenMessungen with a fresh
 * WoehlerDatenMessungen and set AwaitsResult, so later results are filled into that new object.
 * The URL, start type and file name are virtual and can be overridden.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor.Views;
using AlvaDor.Views.CustomerOrientatedViews;
using AlvaDor.Views.Formular;
using LorleVel;
using QuaneNo;
using QuaneNo.Records.Anlage;
using QuaneNo.Records.Anlage.MessungHandler;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using ZXing;
using ZXing.Mobile;

namespace AlvaDor.Views
{
    public class WoehlerMessgeraeteAppHelper : MessgeraeteAppHelper, IWoehlerMessgeraeteHelper
    {
        protected virtual string WoehlerUrl => "http://localhost:55000/o";

        protected virtual int Starttyp => 404;

        protected virtual string Filetyp => "Invoke.WOEAPP";

        public WoehlerMessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            MobileBarcodeScanner.Initialize(act.Application);
            // The start file lives in the configured data path; SwitchTo writes it, and both the
            // launch and CheckApp pass it along.
            uri = new Java.IO.File(act.Ctrl.DevInfo.Config.DataPath, Filetyp);
            ProvidesQRCode = true;
        }

        public override void SwitchTo()
        {
            messAct.Dmm.DatenMessungen = new WoehlerDatenMessungen(messAct.Dmm.Messung);
            messAct.AwaitsResult = true;
            //zuerst Datei erzeugen
            try
            {
                // Opening without append replaces any earlier start file; a write failure is only
                // logged, and the app is launched anyway.
                using (StreamWriter sw = new StreamWriter(((Java.IO.File)this.uri).AbsolutePath, false))
                {
                    sw.WriteLine(this.GetSingleStartText());
                }

            }
            catch (System.Exception eEx)
            {
                BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(eEx, BraneRa.DalnoNor.MessageStatus.Error);
            }
            Act.Ctrl.StartExternalActivity(Act, Starttyp, null, uri);
            // und dann lokale requests
            var req = WebRequest.Create(WoehlerUrl);
            StandardPostRequest(req);

        }

        public override bool CheckApp()
        {
            // The app counts as provided only when CheckIntent returns exactly 1; the result is
            // also cached in AppProvided.
            AppProvided = Act.Ctrl.CheckIntent(Act, Starttyp, uri) == 1;
            return AppProvided;
        }


        public override async Task SwitchToAsync()
        {
            messAct.Dmm.DatenMessungen = new WoehlerDatenMessungen(messAct.Dmm.Messung);
            messAct.AwaitsResult = true;
            var scanner = new MobileBarcodeScanner();
            var options = new MobileBarcodeScanningOptions
            {
                TryHarder = false,
                AutoRotate = true,
                TryInverted = true
            };
            
            var result = await scanner.Scan(options);
            // A null scan result leaves the freshly created, empty measurement data unchanged.
            if (result != null)
            {
                messAct.Dmm.DatenMessungen.FillData(result.Text, LorleVel.UnitTypeDefs.MessungsParser.WoehlerQrCode);
                messAct.Dmm.DatenMessungen.ValuesToEmission();
            }

        }
        
        public void GetWoehlerResult()
        {
            // The explicit cast throws if the activity does not implement IOnHttpResultReceiver.
            var httpMessungActivity = (IOnHttpResultReceiver) messAct;
            var asyncTasker = new AsyncHttpMessungTask(httpMessungActivity);
            asyncTasker.SetAction(() =>
            {
                // Polls up to 5000 times with a 10 ms pause, so it waits at least 50 seconds
                // before failing. Only a response that the parser accepts ends the loop early.
                for (int i = 0; i < 5000; i++)
                {
                    var req = (HttpWebRequest)WebRequest.Create(WoehlerUrl);
                    var data = WoehlerRequest(req);
                    if (!string.IsNullOrEmpty(data))
                    {
                        if (httpMessungActivity.Dmm.DatenMessungen.FillData(data, LorleVel.UnitTypeDefs.MessungsParser.WoehlerTestTac2008S))
                        {
                            httpMessungActivity.HttpResult = data;
                            asyncTasker.NotifyCompletedTask(true);
                            return;
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
                asyncTasker.NotifyCompletedTask(false);
            });
            // This runs on both success and failure; the activity tells them apart by reading
            // HttpResult.
            asyncTasker.TaskCompleted += (sender, result) =>
            {
                httpMessungActivity.OnReceivingHTTPResults();
            };
            asyncTasker.Execute();
        }
    }
}
