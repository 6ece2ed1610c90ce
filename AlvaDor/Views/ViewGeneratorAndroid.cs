using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using BraneRa;
using LorleVel;
using MeldaVex.DBConnection;
using QuaneNo.Records;

namespace AlvaDor.Views
{
    /// <summary>
    /// Der View-Generator von Android: die View zu einer View-Id des Controllers ist die Activity der App,
    /// deren GetViewId() diese Id liefert; sie wird über einen AppChimIntent gestartet
    /// </summary>
    public class ViewGeneratorAndroid : ViewGeneratorBase
    {
        private readonly Context context;
        /// <summary>
        /// Filled on the first GetActivity call and never rebuilt.
        /// </summary>
        private Dictionary<int, Type> activities;

        public ViewGeneratorAndroid(Context context)
        {
            this.context = context;
        }

        #region Activities

        // die Activity zur View-Id; liefern zwei dieselbe Id, gilt die abgeleitete
        private Type GetActivity(int viewId)
        {
            if (activities == null)
            {
                activities = new Dictionary<int, Type>();
                // Only concrete, non-generic subclasses with a parameterless constructor can be
                // created to ask for their id. Each one is instantiated once for that.
                foreach (var type in typeof(ActivityBase).Assembly.GetTypes()
                             .Where(t => t.IsSubclassOf(typeof(ActivityBase)) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null))
                {
                    int id = ((ActivityBase)Activator.CreateInstance(type)).GetViewId();
                    // Id 0 means no view. On a clash the subclass wins, e.g. B : A both returning
                    // 5 keeps B in either order. Between unrelated types, the first one found
                    // wins.
                    if (id != 0 && (!activities.TryGetValue(id, out var known) || type.IsSubclassOf(known)))
                        activities[id] = type;
                }
            }

            return activities.TryGetValue(viewId, out var activity) ? activity : null;
        }

        private AppChimIntent NewIntent(Context ctx, int viewId)
        {
            var type = GetActivity(viewId) ?? throw new ActivityNotFoundException("Keine Ansicht zur View-Id " + viewId);
            var intent = new AppChimIntent(ctx, type);
            // Android requires NewTask when an activity is started from a non-Activity context.
            if (!(ctx is Activity))
                intent.AddFlags(ActivityFlags.NewTask);
            return intent;
        }

        #endregion

        // null, wo keine Activity die View-Id hat
        public override IViewBase CreateView(ControllerBase controller, int viewId)
        {
            return GetActivity(viewId) != null ? NewIntent(context, viewId) : null;
        }

        // die Activity der App zur View-Id, sonst eine andere App, die die Uri anzeigt; die Parameter als Extras
        public override IViewBase CreateIntent(object ctx, int viewId, Dictionary<string, object> intentParams, object uri)
        {
            // Order: a Context, then a fragment's activity, and otherwise the generator's own
            // context.
            var current = ctx as Context ?? (ctx as AndroidX.Fragment.App.Fragment)?.Activity ?? context;
            var intent = GetActivity(viewId) != null
                ? NewIntent(current, viewId)
                : new AppChimIntent(current, Intent.ActionView, uri as Android.Net.Uri ?? Android.Net.Uri.Parse(uri?.ToString() ?? ""));
            if (intentParams != null)
                foreach (var param in intentParams)
                    intent.PutExtra(param.Key, param.Value?.ToString());
            return intent;
        }

        // 1 = die Ansicht ist eine Activity der App
        public override int CheckIntent(object ctx, int viewId, object uri)
        {
            return GetActivity(viewId) != null ? 1 : 0;
        }

        // das Ergebnis einer für ein Ergebnis gestarteten Activity geht an den, der darauf wartet;
        // "Close" (das Objekt ist abgeschlossen) schließt auch die Activity, die sie gestartet hat
        public override void OnResult(object activity, int requestCode, object resultCode, object data)
        {
            // The listener gets data only on Ok. The Close check runs for every result code.
            if (Result.Ok.Equals(resultCode))
                SingletonProvider<GlobalContentHolder>.Instance.ResultListener?.DoOnResult(data);
            if ((data as Intent)?.GetStringExtra("Result") == "Close")
                (activity as Activity)?.Finish();
        }

        public override void SendBroadcast(object ctx, IViewBase intent)
        {
            (ctx as Context ?? context).SendBroadcast((Intent)intent);
        }

        // ist das Gerät noch nicht mit dem Büro verbunden, zeigt die App zuerst die Gerätekennung
        public override void RunApplication(object runParam)
        {
            // Anything but true, null included, counts as not paired.
            if (!(runParam is bool paired && paired))
                CreateView(null, UnitTypeDefs.VIEW_SHOWDEVICEID).Show();
        }

        public override void ShowMessage(string message, string caption, UnitTypeDefs.MessageTyp messageTyp)
        {
            var text = string.IsNullOrEmpty(caption) ? message : caption + ": " + message;
            // Info messages show a short toast, and all other types show a long one.
            Toast.MakeText(context, text, messageTyp == UnitTypeDefs.MessageTyp.Info ? ToastLength.Short : ToastLength.Long).Show();
        }

        public override void StartAsyncTask(int actionId, object actionParam)
        {
            if (!(actionParam is Action work))
                throw new ArgumentException("Keine Aufgabe zur Aktion " + actionId);
            // Runs on the thread pool, and nothing here waits for or observes the task.
            Task.Run(work);
        }

        // eine Datei (Befund) mit der App öffnen, die sie anzeigt
        public override void StartExternal(int actionId, object actionParam)
        {
            var befund = actionParam as RecordBefund ?? throw new ArgumentException("Keine Datei zur Aktion " + actionId);
            // The authority has to match a FileProvider declared by the app. The read grant lets
            // the viewing app open the file.
            var datei = AndroidX.Core.Content.FileProvider.GetUriForFile(context, "beldadex.appchim.fileprovider", new Java.IO.File(befund.File.FullName));
            StartOther(new Intent(Intent.ActionView, datei).AddFlags(ActivityFlags.GrantReadUriPermission));
        }

        // SMS, Telefon, Karte und Kassa sind Apps anderer Hersteller
        public override void StartService(int actionId, object actionParam)
        {
            // Text for the phone and map cases. The SMS case casts actionParam instead and throws
            // on any other type.
            string nummer = actionParam?.ToString() ?? "";
            switch (actionId)
            {
                case UnitTypeDefs.AID_INVOKESMS:
                    var sms = (AlvaDor.Engine.Sms)actionParam;
                    StartOther(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("smsto:" + sms.Phone)).PutExtra("sms_body", sms.Text));
                    break;
                case UnitTypeDefs.AID_INVOKETELEFON:
                    StartOther(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + nummer)));
                    break;
                case UnitTypeDefs.VIEW_GOOGLEMAPS:
                    // die Anschrift des Objekts
                    if (actionParam is RecPerson objekt)
                        nummer = objekt.StrAdresse + ", " + objekt.Plz + " " + objekt.Ort;
                    // The address is escaped so commas and spaces survive as one query for the map
                    // app.
                    StartOther(new Intent(Intent.ActionView, Android.Net.Uri.Parse("geo:0,0?q=" + Uri.EscapeDataString(nummer))));
                    break;
                default:
                    // Any other id goes through CreateIntent with actionParam as the uri, so an id
                    // without an app activity opens that uri in another app.
                    StartOther((Intent)CreateIntent(context, actionId, null, actionParam));
                    break;
            }
        }

        private void StartOther(Intent intent)
        {
            try
            {
                // NewTask is needed because context need not be an Activity. A missing app shows
                // an error toast instead of an exception.
                context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
            }
            catch (ActivityNotFoundException)
            {
                ShowMessage("Keine App dafür vorhanden", "Fehler", UnitTypeDefs.MessageTyp.Error);
            }
        }
    }
}
