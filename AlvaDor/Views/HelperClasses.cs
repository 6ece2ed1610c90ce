/*
 * Lets the user choose between manual entry and importing measurement values from an external
 * measuring device. The import works by launching a companion app through a custom-scheme URI, by
 * querying an HTTP endpoint found on the network, or by scanning a QR code. The base constructor
 * reads device constants and may store an IP entry in the shared uri field, which each subclass
 * constructor then sets or keeps. Both dialog methods first call CheckMessgeraet and then route
 * their buttons to the virtual SwitchTo or SwitchToAsync. Subclasses override these to install a
 * parser object on the measurement model and start the transfer. The protected request helpers
 * post or get text over WebRequest and log failures instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.App;
using BraneRa;
using Org.Json;
using LorleVel;
using ValreVio;
using QuaneNo.Records.Anlage.EntityEnhanced;
using QuaneNo.Records.Anlage.MessungHandler;
using ZXing.Mobile;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace AlvaDor.Views
{
    /// <summary>
    /// Base helper whose three flags decide which buttons the dialogs show. Without overrides
    /// CheckApp is false and SwitchTo does nothing, so a plain instance only offers a QR button
    /// when ProvidesQRCode is set from outside.
    /// </summary>
    public class MessgeraeteAppHelper
    {
        /// <summary>
        /// When true, CheckMessgeraet succeeds without probing for the app, and a QR-code button is
        /// offered.
        /// </summary>
        public bool ProvidesQRCode { get; set; } = false;
        /// <summary>
        /// Set by the dialog buttons to record which path was taken; GetTestoResult returns null
        /// while it is true.
        /// </summary>
        public bool QRCodeUsed { get; set; } = false;
        /// <summary>
        /// Cached outcome of CheckApp; the first dialog's app button calls CheckApp again only
        /// while this is still false.
        /// </summary>
        public bool AppProvided { get; set; } = false;


        protected ActivityBase Act;
        /// <summary>
        /// Target of the transfer, held as object and cast to string where a request is built; null
        /// until the IP entry or a subclass constructor fills it.
        /// </summary>
        protected Object uri = null;

        public MessgeraeteAppHelper(ActivityBase act)
        {
            Act = act;

            // messAct casts Act, so an activity that does not implement the measurement interface
            // throws an InvalidCastException here. The reader receives ReadIniEntry as a callback
            // and is not kept.
            string devicetypsContent = messAct.Dmm.GetDeviceConstants(messAct.Dmm?.Messung?.Messgeraet1);
            new MhIniReader(ReadIniEntry, devicetypsContent);
        }

        void ReadIniEntry(string name, string value)
        {
            // Only a non-empty value under the key IP, compared case-insensitively, is taken.
            // Subclass constructors run after this and overwrite it, except the one that assigns
            // with ??=.
            if (name.Equals("IP", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrEmpty(value))
            {
                uri = value;
            }
        }

        protected Formular.IMessungActivity messAct => (Formular.IMessungActivity) Act;

        public void ShowMessgeraeteDialog()
        {
            // Nothing is shown when there is neither a QR path nor a detected app.
            if (!CheckMessgeraet()) return;

            // The property pattern requires both a Messung and a non-null first device id, so the
            // lookup below can use .Value safely.
            if (messAct.Dmm.Messung is { Messgeraet1: not null })
            {
                var builder = new AlertDialog.Builder(Act);
                builder.SetTitle("Information");

                RecordMessgeraet messgeraet = messAct.Dmm.GetMessgeraetNachId(messAct.Dmm.Messung.Messgeraet1.Value)[0];
                builder.SetMessage(
                    "Wollen Sie die Emissionsdaten manuell eingeben/verändern oder von einem Messgerät (" + messgeraet.FullName +
                    ") beziehen?");
                
                
                // Manual entry needs no action; dismissing the dialog leaves the form unchanged.
                builder.SetPositiveButton("Manuell", (senderAlert, args) => { });

                if (ProvidesQRCode)
                    builder.SetNeutralButton("Messgerät (QR-Code)", async (senderAlert, args) =>
                    {
                        // The view is marked not ready for the scan; in this handler only the
                        // error dialog's OK sets it back to true.
                        messAct.ViewReady = false;
                        try
                        {
                            QRCodeUsed = true;
                            // Awaits the subclass scan. Any failure lands in the catch, is logged
                            // as a warning, and the user is told the scanner could not be opened.
                            await SwitchToAsync();
                            messAct.RefreshMessung();

                            Toast.MakeText(Android.App.Application.Context, "Messdaten erfolgreich übertragen.", ToastLength.Long).Show();
                        }
                        catch (Exception ex)
                        {
                            SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warn, null);

                            var builder = new AlertDialog.Builder(Act);
                            builder.SetTitle("Warnung");
                            builder.SetMessage("QR-Scanner konnte nicht geöffnet werden.");

                            builder.SetPositiveButton("Ok", (senderAlert, args) => { messAct.ViewReady = true; });

                            builder.Create().Show();
                        }
                    });

                // The app button also appears when only a QR path is known. CheckMessgeraet
                // short-circuits on ProvidesQRCode and never probed for the app, so the click
                // probes lazily below.
                if (ProvidesQRCode || AppProvided)
                    builder.SetNegativeButton("Messgerät (App)", (senderAlert, args) =>
                    {
                        messAct.ViewReady = false;

                        try
                        {
                            QRCodeUsed = false;

                            if (!AppProvided)
                            {
                                // Probes only once; later clicks reuse the cached flag.
                                AppProvided = CheckApp();
                            }

                            // Runs even when the probe returned false. An
                            // ActivityNotFoundException from the launch is answered with a warning
                            // that falls back to manual entry.
                            SwitchTo();
                        }
                        catch (Android.Content.ActivityNotFoundException)
                        {
                            var builder = new AlertDialog.Builder(Act);
                            builder.SetTitle("Warnung");
                            if (messAct.Dmm.Messung.Messgeraet1 != null)
                                builder.SetMessage("Es wurde keine App für " + messAct.Dmm.GetMessgeraetNachId(messAct.Dmm.Messung.Messgeraet1.Value)[0].Name + " auf diesem Gerät gefunden! Weiter zur manuellen Eingabe.");

                            builder.SetPositiveButton("Ok", (senderAlert, args) => { messAct.ViewReady = true; });

                            builder.Create().Show();
                        }
                    });
                
                builder.Create().Show();
            }
        }

        /// <summary>
        /// Starts the import without asking about manual entry. With both paths available the user
        /// picks one; otherwise the single available path runs at once. The messgeraet id is used
        /// only to name the device in the warning of the app-only branch.
        /// </summary>
        public async Task GetResultsWithoutDialog(int messgeraet)
        {
            if (!CheckMessgeraet())
                return;

            // Cleared before branching; it is set back to true only by the cancel button and by
            // the OK of the error dialogs.
            messAct.ViewReady = false;

            if (AppProvided && ProvidesQRCode)
            {
                var builder = new AlertDialog.Builder(Act);
                builder.SetTitle("Information");
                builder.SetMessage(
                    "Wie wollen Sie die Emissionsdaten beziehen?");

                builder.SetPositiveButton("Abbrechen", (senderAlert, args) => { messAct.ViewReady = true; });

                builder.SetNeutralButton("Messgerät (QR-Code)", async (senderAlert, args) =>
                {
                    try
                    {
                        await SwitchToAsync();
                        messAct.RefreshMessung();

                        Android.Widget.Toast.MakeText(Android.App.Application.Context,
                            "Messdaten erfolgreich übertragen.", ToastLength.Short)?.Show();
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warn, null);

                        var builder = new AlertDialog.Builder(Act);
                        builder.SetTitle("Warnung");
                        builder.SetMessage("QR-Scanner konnte nicht geöffnet werden.");

                        builder.SetPositiveButton("Ok", (senderAlert, args) => { messAct.ViewReady = true; });

                        builder.Create().Show();
                    }
                });

                builder.SetNegativeButton("Messgerät (App)", (senderAlert, args) =>
                {
                    try
                    {
                        QRCodeUsed = false;
                        SwitchTo();
                    }
                    catch (ActivityNotFoundException)
                    {
                        var builder = new AlertDialog.Builder(Act);
                        builder.SetTitle("Warnung");
                        if (messAct.Dmm.Messung.Messgeraet1 != null)
                            builder.SetMessage("Es wurde keine App für " +
                                               messAct.Dmm.GetMessgeraetNachId(messAct.Dmm.Messung.Messgeraet1.Value)[0]
                                                   .Name + " auf diesem Gerät gefunden! Weiter zur manuellen Eingabe.");

                        builder.SetPositiveButton("Ok", (senderAlert, args) => { messAct.ViewReady = true; });

                        builder.Create().Show();
                    }
                });

                builder.Create().Show();
            }
            else if (AppProvided)
            {
                try
                {
                    SwitchTo();
                }
                catch (ActivityNotFoundException)
                {
                    var builder = new AlertDialog.Builder(Act);
                    builder.SetTitle("Warnung");
                    builder.SetMessage("Es wurde keine App für " + messAct.Dmm.GetMessgeraetNachId(messgeraet)[0].Name +
                                       " auf diesem Gerät gefunden! Weiter zur manuellen Eingabe.");

                    builder.SetPositiveButton("Ok", (senderAlert, args) => { messAct.ViewReady = true; });

                    builder.Create().Show();
                }
            }
            else if (ProvidesQRCode)
            {
                try
                {
                    QRCodeUsed = true;
                    await SwitchToAsync();
                    messAct.RefreshMessung();

                    Android.Widget.Toast.MakeText(Android.App.Application.Context,
                        "Messdaten erfolgreich übertragen.", ToastLength.Long).Show();
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warn, null);

                    var builder = new AlertDialog.Builder(Act);
                    builder.SetTitle("Warnung");
                    builder.SetMessage("QR-Scanner konnte nicht geöffnet werden.");

                    builder.SetPositiveButton("Ok", (senderAlert, args) => { messAct.ViewReady = true; });

                    builder.Create().Show();
                }
            }
        }

        /// <summary>
        /// Builds the start document for the device. TransmissionId is the measurement date, or
        /// today when none is set, formatted yyyy-MM-dd. FuelId comes from the boiler.
        /// Null-conditional access makes a missing Messung fall back to today's date.
        /// </summary>
        protected string GetSingleStartText()
        {
            DateTime datum = DateTime.Today;

            if (messAct?.Dmm?.Messung?.Datum != null)
                datum = messAct.Dmm.Messung.Datum.Value.Date;

            string brennstoff = ZivMessungen.SelectBrennstoff(messAct?.Dmm?.Messung?.Kessel);


            return @"<?xml version=""1.0"" encoding=""iso-8859-1""?>
<SingleStart TransmissionId=""" + datum.ToString("yyyy-MM-dd") + @"""
xmlns=""urn:ZIV-schema"">
<Version>1.00</Version>
<FuelId>" + brennstoff + @"</FuelId>
<RequiredMeasurements>REQ_MEAS_BIMSCHV</RequiredMeasurements>
</SingleStart>";
        }

        /// <summary>
        /// Posts the start document as UTF-8 bytes and discards the response body.
        /// </summary>
        protected void StandardPostRequest(WebRequest request)
        {
            request.ContentType = "text/xml";
            request.Method = "POST";
            

            byte[] byteArray = new UTF8Encoding().GetBytes(GetSingleStartText());

            // ContentLength is the encoded byte count, not the string length, and must be set
            // before the request stream is opened. Each umlaut, for example, takes two bytes.
            request.ContentLength = byteArray.Length;

            try
            {
                var requestStream = request.GetRequestStream();
                requestStream.Write(byteArray, 0, byteArray.Length);
                requestStream.Close();
                // Closing the response releases the connection; here only success or failure
                // matters.
                request.GetResponse().Close();
            }
            catch (WebException ex)
            {
                // An error that carries a body, such as an HTTP error status, is logged with the
                // body as its message. A failure without a response is dropped silently.
                if (ex.Response != null)
                {
                    try
                    {
                        using var stream = new StreamReader(ex.Response.GetResponseStream() ??
                                                            throw new InvalidOperationException());
                        var textResponse = stream.ReadToEnd();

                        SingletonProvider<ErrorCollector>.Instance.Add(new Exception(textResponse), DalnoNor.MessageStatus.Warn, null);
                    }
                    catch (Exception e2)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(e2, DalnoNor.MessageStatus.Warn, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the response body. After logging, it returns an empty string when reading fails
        /// or the server answers with an error, and callers treat empty as no device. Exceptions
        /// from GetResponse other than WebException are not caught here.
        /// </summary>
        protected string StandardGetRequest(WebRequest request)
        {
            try
            {
                request.Method = "GET";
                request.ContentType = "text";

                using (WebResponse response = request.GetResponse())
                {
                    try
                    {
                        using var stream = new StreamReader(
                            response!.GetResponseStream() ?? throw new InvalidOperationException());
                        return stream.ReadToEnd();
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warn, null);
                    }
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    try
                    {
                        using var stream = new StreamReader(ex.Response.GetResponseStream() ??
                                                            throw new InvalidOperationException());
                        var textResponse = stream.ReadToEnd();

                        SingletonProvider<ErrorCollector>.Instance.Add(new Exception(textResponse), DalnoNor.MessageStatus.Warn, null);
                    }
                    catch (Exception e2)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(e2, DalnoNor.MessageStatus.Warn, null);
                    }
                }
            }

            return "";
        }
        
        /// <summary>
        /// Same request and error handling as StandardGetRequest, with an explicit null check on
        /// the response stream.
        /// </summary>
        protected string WoehlerRequest(WebRequest request)
        {
            try
            {
                request.Method = "GET";
                request.ContentType = "text";

                using (WebResponse response = request.GetResponse())
                {
                    try
                    {
                        Stream? s = response?.GetResponseStream();

                        if (s == null)
                        {
                            throw new InvalidOperationException();
                        }
                        using (StreamReader stream = new StreamReader(s))
                        {
                            
                            return stream.ReadToEnd();
                        }
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warn, null);
                    }
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    try
                    {
                        using var stream = new StreamReader(ex.Response.GetResponseStream() ??
                                                            throw new InvalidOperationException());
                        var textResponse = stream.ReadToEnd();

                        SingletonProvider<ErrorCollector>.Instance.Add(new Exception(textResponse), DalnoNor.MessageStatus.Warn, null);
                    }
                    catch (Exception e2)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(e2, DalnoNor.MessageStatus.Warn, null);
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Hook that starts the transfer; the base does nothing.
        /// </summary>
        public virtual void SwitchTo()
        {
        }

        /// <summary>
        /// Calls SwitchTo synchronously and returns a completed task, so helpers without a scanner
        /// still answer the QR button.
        /// </summary>
        public virtual async Task SwitchToAsync()
        {
            SwitchTo();
        }

        /// <summary>
        /// The base reports no app; overrides also store their result in AppProvided.
        /// </summary>
        public virtual bool CheckApp()
        {
            return false;
        }

        /// <summary>
        /// When ProvidesQRCode is true, CheckApp is not called, so a slow probe is skipped and
        /// AppProvided keeps its previous value.
        /// </summary>
        public bool CheckMessgeraet()
        {
            return ProvidesQRCode || CheckApp();
        }
    }

    /// <summary>
    /// Hands the start document to a companion app inside a custom-scheme URI.
    /// </summary>
    public class Mru4UMessgeraeteAppHelper : MessgeraeteAppHelper
    {
        public Mru4UMessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            // The prefix and the XML are URL-encoded together so the document survives as one path
            // segment. This replaces any IP read from the constants.
            var content = "42" + GetSingleStartText();
            uri = "mru4urequest://mru/" + WebUtility.UrlEncode(content);
        }

        public override void SwitchTo()
        {
            messAct.Dmm.DatenMessungen = new MruDatenMessungen(messAct.Dmm.Messung!);
            // The parser object is replaced before the launch, which discards any earlier one.
            Act.Ctrl.StartForResult(Act, Act, UnitTypeDefs.START_MRU4U, UnitTypeDefs.ACTFORRESULT_MRUAPP, null, uri);
        }

        public override bool CheckApp()
        {
            // Only a CheckIntent result of 1 counts as the app being available for this URI.
            AppProvided = Act.Ctrl.CheckIntent(Act, UnitTypeDefs.START_MRU4U, uri) == 1;

            return AppProvided;
        }
    }

    /// <summary>
    /// Reads values either from an HTTP endpoint found by UDP discovery or from a QR code scanned
    /// with the camera.
    /// </summary>
    public class Testo300MessgeraeteAppHelper : MessgeraeteAppHelper
    {
        /// <summary>
        /// Device found by the first successful discovery; once set, CheckApp returns true without
        /// probing again.
        /// </summary>
        private TestoDevice td;

        public Testo300MessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            // Keeps an IP entry read from the device constants; the literal is only a default when
            // none was found.
            uri ??= "http://192.168.43.1:55000/data";
            ProvidesQRCode = true;

            // The barcode scanner must be initialised with the application before
            // MobileBarcodeScanner is used.
            MobileBarcodeScanner.Initialize(Act.Application);
        }

        public override void SwitchTo()
        {
            // App path: no external activity is started. The parser is installed, the
            // awaited-result flag is set, and ReceiveResult is called at once.
            messAct.Dmm.DatenMessungen = new TestoDatenMessungen(messAct.Dmm.Messung!);

            // dmm.Messung wird geändert. Das muss zurück übergeben werden.
            messAct.AwaitsResult = true;
            messAct.ReceiveResult();
        }

        public override async Task SwitchToAsync()
        {
            // Installs a different parser type than SwitchTo, matching the scanned QR format.
            messAct.Dmm.DatenMessungen = new TestoZivDatenMessungen(messAct.Dmm.Messung!);

            messAct.AwaitsResult = true;

            var scanner = new MobileBarcodeScanner();
            var options = new MobileBarcodeScanningOptions
            {
                TryHarder = false,
                AutoRotate = true,
                TryInverted = true
            };

            // A null result leaves the new parser empty and copies no values.
            var result = await scanner.Scan(options); // all settings come from mobile scanning options;

            if (result != null)
            {
                // The scanned text must be parsed before ValuesToEmission runs, so that there are
                // values to hand on.
                messAct.Dmm.DatenMessungen.FillData(result.Text, UnitTypeDefs.MessungsParser.TESTOZIV);
                messAct.Dmm.DatenMessungen.ValuesToEmission();
            }
        }

        

        /// <summary>
        /// Discovery waits up to two seconds for a broadcast. A GET to the announced address must
        /// then return a non-empty body for the app to count as present. Any exception is logged
        /// and reported as false.
        /// </summary>
        public override bool CheckApp()
        {
            try
            {
                if (td != null)
                {
                    // A cached device short-circuits, so a device that later disappears is not
                    // noticed here.
                    return true;
                }
                td = GetTestoDeviceWithUDPBroadcast();
                
                if (td == null)
                {
                    return false;
                }

                // The URL is rebuilt from the announced IPv4 address and port, replacing the
                // default or the IP from the constants.
                uri = "http://" + td.Ipv4Address + ":" + td.HttpServerPort + "/data";
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create((string) uri);
                string result = StandardGetRequest(request);
                AppProvided = !String.IsNullOrEmpty(result);
                return AppProvided;
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Warn, null);
                return false;
            }
        }

        /// <summary>
        /// Sends nothing and listens for a single datagram on a fixed local port. The first packet
        /// from any sender is parsed. A timeout, a port already in use, or unusable JSON yields
        /// null after logging.
        /// </summary>
        public static TestoDevice GetTestoDeviceWithUDPBroadcast()
        {
            try
            {
                using UdpClient udpClient = new UdpClient(53955, AddressFamily.InterNetwork);
                // Without this 2000 ms timeout, Receive would block the caller indefinitely.
                udpClient.Client.ReceiveTimeout = 2000;
                // Receive fills in the sender endpoint; it is not used afterwards.
                IPEndPoint? iPEndPoint = null;
                byte[] bytes = udpClient.Receive(ref iPEndPoint);
                // The payload is decoded as ASCII before JSON parsing.
                var tdt = TestoDevice.FromJson(Encoding.ASCII.GetString(bytes, 0, bytes.Length));
                return tdt;
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warn, null);
                return null;
            }
        }

        /// <summary>
        /// Discovery announcement; every field, including the port, is kept as a string.
        /// </summary>
        public class TestoDevice
        {
            public string DeviceName;
            public string FirmwareVersion;
            public string HttpServerPort;
            public string Ipv4Address;
            public string Ipv6Address;
            public string SerialNumber;

            /// <summary>
            /// Returns null for empty input or when any of the six keys is missing, because
            /// GetString throws a JSONException then. The IPv6 key must therefore be present even
            /// though only IPv4 is used for the URL.
            /// </summary>
            public static TestoDevice FromJson(string json)
            {
                if (string.IsNullOrEmpty(json)) return null;
                var td = new TestoDevice();
                try
                {
                    JSONObject data = new JSONObject(json);
                    td.DeviceName = data.GetString("DeviceName");
                    td.FirmwareVersion = data.GetString("FirmwareVersion");
                    td.Ipv4Address = data.GetString("HttpServerIPv4");
                    td.Ipv6Address = data.GetString("HttpServerIPv6");
                    td.HttpServerPort = data.GetString("HttpServerPort");
                    td.SerialNumber = data.GetString("SerialNumber");

                    return td;
                }
                catch (JSONException e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Warn, null);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null after a QR import. Otherwise it fetches from uri with a 3000 ms timeout and
        /// returns an empty string on failure.
        /// </summary>
        public string GetTestoResult()
        {
            if (QRCodeUsed)
                return null;

            HttpWebRequest request = (HttpWebRequest) WebRequest.Create((string) uri);
            request.Timeout = 3000;

            return StandardGetRequest(request);
        }
    }

    /// <summary>
    /// Launches the companion app by custom-scheme URI without requesting a result, after
    /// installing the non-QR parser.
    /// </summary>
    public class Testo330IMessgeraeteAppHelper : MessgeraeteAppHelper
    {
        public Testo330IMessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            uri = "testot330i://start?userinfo=parameter&bundleid=appchim";
        }

        public override void SwitchTo()
        {
            messAct.Dmm.DatenMessungen = new TestoDatenMessungen(messAct.Dmm.Messung!);
            messAct.AwaitsResult = true;
            Act.Ctrl.StartExternalActivity(Act, UnitTypeDefs.START_TESTO, null, uri);
        }

        public override bool CheckApp()
        {
            AppProvided = Act.Ctrl.CheckIntent(Act, UnitTypeDefs.START_TESTO, uri) == 1;
            return AppProvided;
        }
    }

    /// <summary>
    /// Same launch as the helper above, but installs the parser type used by the QR path of the
    /// discovery-based helper.
    /// </summary>
    public class TestoMessgeraeteAppHelper : MessgeraeteAppHelper
    {
        public TestoMessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            uri = "testot330://start?userinfo=parameter&bundleid=appchim";
        }

        public override void SwitchTo()
        {
            messAct.Dmm.DatenMessungen = new TestoZivDatenMessungen(messAct.Dmm.Messung!);

            messAct.AwaitsResult = true;
            Act.Ctrl.StartExternalActivity(Act, UnitTypeDefs.START_TESTO, null, uri);
        }

        public override bool CheckApp()
        {
            AppProvided = Act.Ctrl.CheckIntent(Act, UnitTypeDefs.START_TESTO, uri) == 1;
            return AppProvided;
        }
    }

    /// <summary>
    /// Only supplies constants to its base class: the endpoint URL, the start type and the file
    /// type. The constructor adds nothing.
    /// </summary>
    public class Woehler450MessgeraeteAppHelper : WoehlerMessgeraeteAppHelper
    {
        
        protected override string WoehlerUrl
        {
            get
            {
                // Fixed loopback endpoint, so the device's app must be running on the same phone.
                return "http://localhost:54000/o";
            }
        }

        protected override int Starttyp
        {
            get
            {
                return 407;
            }
        }

        protected override string Filetyp
        {
            get
            {
                return "Invoke.A450APP";
            }
        }

        public Woehler450MessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            
        }
    }
}
