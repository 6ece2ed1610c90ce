/*
 * Builds the signature screen where a customer signs on a pad, picks a completion choice from a
 * spinner and then confirms saving the job, optionally with cash payment. On creation it decides
 * orientation and whether screen buttons show; OnCreateView wires buttons, the pad and the
 * spinner. GetUnterschriftData gathers the pad image into one of up to three signature slots plus
 * the spinner's status into a shared UnterschriftData. DoOnNext opens a save dialog; its buttons
 * lead to Abschliessen, which posts the data and then either launches a form or closes the
 * activity. Cash payment goes either through a local receipt counter in shared preferences or
 * through an external app whose answer arrives in OnActivityResult.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor.Views.Helper;
using LorleVel;
using BraneRa;
using MeldaVex.DBConnection;
using ValreVio;
using RalbeDor;
using PDF.Engine;
using PDF.Parser.Interfaces;
using MeldaVex.DBLoader;
using MeldaVex.GZip;
using MeldaVex.PlattformExtensions;
using static LorleVel.UnitTypeDefs;
using BriteDor;
using SignaturePad;
using Orientation = Android.Content.Res.Orientation;
using JALVORO.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AlvaDor.Views
{
    public class FragmentUnterschrift : FragmentBase
    {
        /// <summary>
        /// Adapter for the completion choices from Ctrl.GetAuswahlUnterschrift; GetArbeitsstatus
        /// reads the selected entry from it.
        /// </summary>
        AdpKennung adpUnterschrift;
        /// <summary>
        /// Set as a side effect of GetArbeitsstatus when the selected entry has id 6; decides
        /// whether Abschliessen starts a form and whether a later finish notification closes the
        /// object.
        /// </summary>
        bool befundErstellung;
        /// <summary>
        /// Whether the linSpace layout stays visible; settled in OnCreate and applied in
        /// OnCreateView, so it must be final before the view is built.
        /// </summary>
        bool showScreenButtons;
        SignaturePadView signature;
        /// <summary>
        /// Index of the signature being drawn: 0, 1 and 2 pick the slot GetUnterschriftData fills;
        /// 3 or more fills no slot.
        /// </summary>
        int signatureCounter;

        Spinner sp;
        TextView tvNotiz;
        /// <summary>
        /// Created lazily by GetUnterschriftData and reused, so all signatures and the status
        /// collect in one object; null until then, which RefreshNotiz tolerates.
        /// </summary>
        UnterschriftData unterschrift;

        protected override int GetViewId()
        {
            return UnitTypeDefs.VIEW_UNTERSCHRIFT;
        }

        /// <summary>
        /// Arguments get an empty bundle; no parameters are passed in.
        /// </summary>
        public static FragmentUnterschrift NewInstance()
        {
            var fragment = new FragmentUnterschrift {Arguments = new Bundle()};
            return fragment;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The extra menu for more signatures only appears for these two edit modes and when
            // three signatures are configured; the FindItem check keeps a second inflation from
            // adding a duplicate item.
            if (Ctrl.Bearbeitungsart == Bearbeitungsart.Erledigen || Ctrl.Bearbeitungsart == Bearbeitungsart.Bestellung)
            {
                if (Ctrl.DevInfo.Config.AndroidSettings.DreiUnterschriften &&
                    menu.FindItem(Resource.Id.itemMore) == null)
                    inflater.Inflate(Resource.Layout.MenuMore, menu);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (GetViewId() == 0)
                return false;
            // The menu item is matched by looking up its view in the activity and comparing ids;
            // if the view is not found, the selection falls through to the base class.
            var view = Activity.FindViewById(Resource.Id.itemMore);
            if (view != null && view.Id == item.ItemId)
            {
                OpenNextSignature();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Stores the current pad image in the slot for the current counter before incrementing,
        /// then relabels and clears the pad for the next signer. When the counter reaches 3 the
        /// save dialog opens via DoOnNext.
        /// </summary>
        void OpenNextSignature()
        {
            GetUnterschriftData();
            signatureCounter++;
            if (signatureCounter >= 3)
                DoOnNext(0);
            if (signatureCounter == 1)
                signature.Caption.Text = "Zweite Unterschrift";
            else if (signatureCounter == 2)
                signature.Caption.Text = "Dritte Unterschrift";
            else
                signature.Caption.Text = "Abschluss";
            signature.Clear();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // Starts from the configured limit setting; the steps below can switch it off or
                // back on.
                showScreenButtons = Ctrl.DevInfo.Config.AndroidSettings.UnterschriftEingrenzen;
                HasOptionsMenu = true;
                // Subscribed here and removed in OnDetach, so notifications reach only an attached
                // fragment.
                Ctrl.OnNotifyChange += ctrl_OnNotifyChange;
                // The detection result is cached in the config, so the check runs only once while
                // it has no value.
                if (!Ctrl.DevInfo.Config.KassandroDetected.HasValue)
                    Ctrl.DevInfo.Config.KassandroDetected =
                        Ctrl.CheckIntent(this, UnitTypeDefs.VIEW_KASSANDRO);
                
                // Landscape is wanted when the device is not in portrait or when landscape signing
                // is configured.
                var flag = Resources.Configuration.Orientation != Orientation.Portrait || Ctrl.DevInfo.Config.AndroidSettings.UnterschriftQuer;
                // In portrait inside an activity whose view id is 62, with signing below the
                // services configured, the screen stays portrait and the extra buttons are hidden,
                // overriding the flag above.
                if (Activity is ActivityBase activityBase &&
                    Resources.Configuration.Orientation == Orientation.Portrait &&
                    activityBase.GetViewId() == 62 && Ctrl.DevInfo.Config
                        .AndroidSettings.UnterschriftUnterLeistungen)
                {
                    flag = false;
                    showScreenButtons = false;
                }
                if (flag)
                    showScreenButtons = false;
                // In landscape the buttons go off first and come back only on screens larger than
                // 500 dp both ways; e.g. 1080 by 1920 pixels at density 2.625 gives 411 by 731 dp,
                // so the buttons stay hidden.
                if (!showScreenButtons && Ctrl.DevInfo.Config.AndroidSettings
                    .UnterschriftEingrenzen)
                {
                    var displayMetrics = Resources.DisplayMetrics;
                    var widthInDp = ConvertPixelsToDp(displayMetrics.WidthPixels);
                    var heightInDp = ConvertPixelsToDp(displayMetrics.HeightPixels);
                    if (flag && widthInDp > 500 && heightInDp > 500)
                        showScreenButtons = true;
                }
                // Requesting an orientation different from the current one can make Android
                // recreate the activity, so this runs again with the new configuration.
                Activity.RequestedOrientation =
                    flag ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
            }
            catch (Exception ex)
            {
                // Errors are only collected; the fragment continues with whatever settings were
                // reached.
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// Divides by the display density and truncates toward zero, e.g. 1000 px at density 3
        /// gives 333 dp.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            var densityDpi = Resources.DisplayMetrics.Density;
            return (int) (pixelValue / densityDpi);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Rebuilds the note text on return, e.g. after the remark screen changed the data.
            RefreshNotiz();
        }
        public override void OnDetach()
        {
            Ctrl.OnNotifyChange -= ctrl_OnNotifyChange;
            base.OnDetach();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragUnterschrift, container, false);
            tvNotiz = view.FindViewById<TextView>(Resource.Id.tvNotiz);

            var btnBemerkung = view.FindViewById<Button>(Resource.Id.btnBemerkung);
            btnBemerkung.Click += ClickBemerkung;

            var btnNotiz = view.FindViewById<Button>(Resource.Id.btnNotiz);
            btnNotiz.Click += ClickNotiz;

            var btnBar = view.FindViewById<Button>(Resource.Id.btnBar);
            // The cash button needs one of these modes, prices or delivery-note mode enabled, a
            // price table, and must not come right after the price screen.
            var bar = Ctrl.Bearbeitungsart == Bearbeitungsart.Neu ||
                       Ctrl.Bearbeitungsart == Bearbeitungsart.PreiseLaden ||
                       Ctrl.Bearbeitungsart == Bearbeitungsart.Erledigen || Ctrl.Bearbeitungsart == Bearbeitungsart.Bestellung;
            bar = bar && (Ctrl.DevInfo.Config.AndroidSettings.ShowPreise || Ctrl.DevInfo.Config.AndroidSettings.NurLieferscheine);
            btnBar.Visibility = bar && Ctrl.Dm.DmObjekt.DtPreise != null && Ctrl.LastViewId != UnitTypeDefs.VIEW_PREISE
                ? ViewStates.Visible
                : ViewStates.Invisible;

            btnBar.Click += ClickBar;

            // Without screen buttons the whole linSpace area is removed with Gone, so it takes no
            // space.
            if (!showScreenButtons)
            {
                var relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.linSpace);
                if (relativeLayout != null)
                    relativeLayout.Visibility = ViewStates.Gone;
            }

            var btnRot = view.FindViewById<Button>(Resource.Id.btnRotate);
            if (btnRot != null)
                btnRot.Click += RotateScreen;

            var btnFull = view.FindViewById<Button>(Resource.Id.btnFull);
            if (btnFull != null)
                btnFull.Click += (sender, e) => { FullScreen(); };
            RefreshNotiz();
            var linear = view.FindViewById<LinearLayout>(Resource.Id.linSig);
            // The pad is created in code and added to linSig; a new pad per view creation means a
            // recreated view starts blank.
            signature = new SignaturePadView(Activity)
            {
                BackgroundColor = Color.White,
                StrokeColor = Color.Blue,
                StrokeWidth = 5
            };
            signature.Caption.Text = "Hier unterschreiben";
            linear.AddView(signature);
            
            sp = view.FindViewById<Spinner>(Resource.Id.spUntAuswahl);
            sp.ItemSelected += SpItemSelected;
            
            adpUnterschrift = new AdpKennung(new AdapterHostInfo(Activity, GetViewId(), IsDetailFragment),
                Ctrl.GetAuswahlUnterschrift());
            sp.Adapter = adpUnterschrift;

            // With a single choice the spinner is hidden but keeps its space, since Invisible
            // still takes part in layout.
            sp.Visibility = adpUnterschrift.Count > 1 ? ViewStates.Visible : ViewStates.Invisible;
            return view;
        }

        /// <summary>
        /// Looks up linSpace in the activity rather than in the fragment view and hides it, giving
        /// the pad more room.
        /// </summary>
        void FullScreen()
        {
            var relativeLayout = Activity.FindViewById<RelativeLayout>(Resource.Id.linSpace);
            if (relativeLayout != null)
                relativeLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Toggles by the current configuration: portrait goes to landscape and also hides
        /// linSpace, landscape goes back to portrait.
        /// </summary>
        void RotateScreen(object sender, EventArgs e)
        {
            if (Resources.Configuration.Orientation == Orientation.Portrait)
            {
                Activity.RequestedOrientation = ScreenOrientation.Landscape;
                FullScreen();
            }
            else
            {
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
            }
        }

        void ClickBar(object sender, EventArgs e)
        {
            Ctrl.HandleAction(UnitTypeDefs.VIEW_PREISE, 1);
        }

        /// <summary>
        /// For the two follow-up statuses the current data is handed over at once through
        /// ExchangeObject and the controller moves on with subtype 2, without the save dialog.
        /// </summary>
        void SpItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var erledigungsStatus = GetArbeitsstatus();
            if (erledigungsStatus == ErledigungsStatus.Nachtermin ||
                erledigungsStatus == ErledigungsStatus.NachMängeländerung)
            {
                unterschrift = GetUnterschriftData();
                Ctrl.ExchangeObject = unterschrift;
                Ctrl.DoNext(UnitTypeDefs.VIEW_UNTERSCHRIFT, 2, false);
            }
        }

        void ClickBemerkung(object sender, EventArgs e)
        {
            // Collects the signature first so the remark screen gets the current pad image, then
            // copies the staff note from the first object row.
            unterschrift = GetUnterschriftData();
            unterschrift.Mitarbeiternotiz = Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Mitarbeiternotiz;
            Ctrl.ExchangeObject = unterschrift;
            Ctrl.HandleAction(UnitTypeDefs.VIEW_UNTERSCHRIFTNOTIZ, 0);
        }

        void ClickNotiz(object sender, EventArgs e)
        {
            Ctrl.HandleAction(UnitTypeDefs.VIEW_NOTIZ, 0);
        }

        void ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            // A remark edit refreshes the text; the finish notification closes the object only
            // while a form is expected, i.e. after Abschliessen launched one.
            if (e.ChangeId == (int)EDiaTypeID.dlgEditBemerkung)
                RefreshNotiz();
            if (befundErstellung && e.ChangeId == UnitTypeDefs.AID_FINISHFORMULAR)
                CloseObjekt();
        }

        /// <summary>
        /// Builds the text line by line: a fixed line in defect-change mode, then note, remark,
        /// staff note and follow-up date when present. Before any data exists unterschrift is null,
        /// so at most the fixed line shows.
        /// </summary>
        void RefreshNotiz()
        {
            try
            {
                var stringBuilder = new StringBuilder();
                if (Ctrl.Bearbeitungsart == Bearbeitungsart.Mängeländerung)
                    stringBuilder.AppendLine("Mängeländerung bestätigen");
                if (!string.IsNullOrEmpty(unterschrift?.Notiz))
                    stringBuilder.AppendLine(unterschrift?.Notiz);
                if (!string.IsNullOrEmpty(unterschrift?.Bemerkung))
                    stringBuilder.AppendLine(unterschrift?.Bemerkung);
                if (!string.IsNullOrEmpty(unterschrift?.Mitarbeiternotiz))
                    stringBuilder.AppendLine(unterschrift?.Mitarbeiternotiz);
                if (unterschrift?.Nachtermin != null)
                    stringBuilder.AppendLine($"Nachkehrtermin: {unterschrift.Nachtermin}");
                tvNotiz.Text = stringBuilder.ToString();
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// No selection or no item counts as fully done. Otherwise befundErstellung is updated and
        /// the status comes from the controller for the item id, or not yet worked when the id is
        /// null.
        /// </summary>
        ErledigungsStatus GetArbeitsstatus()
        {
            var selectedItemPosition = sp.SelectedItemPosition;
            if (selectedItemPosition < 0)
                return ErledigungsStatus.vollständig_erledigt;
            var itemAtPosition = adpUnterschrift.GetItemAtPosition(selectedItemPosition);
            if (itemAtPosition == null)
                return ErledigungsStatus.vollständig_erledigt;
            if (itemAtPosition.Id.GetValueOrDefault() == 6)
                befundErstellung = true;
            else
                befundErstellung = false;
            return itemAtPosition.Id.HasValue
                ? Ctrl.GetErledigungsStatus(itemAtPosition.Id.Value)
                : ErledigungsStatus.noch_nicht_bearbeitet;
        }

        /// <summary>
        /// All signatures use the Datum set at first creation, so later signatures carry the time
        /// of the first collection. The status is read again on every call, which also refreshes
        /// befundErstellung.
        /// </summary>
        UnterschriftData GetUnterschriftData()
        {
            if (unterschrift == null)
                unterschrift = new UnterschriftData {Datum = DateTime.Now};
            if (signatureCounter == 0)
                unterschrift.Unterschrift = GetUnterschrift(unterschrift.Datum);
            else if (signatureCounter == 1)
                unterschrift.Unterschrift2 = GetUnterschrift(unterschrift.Datum);
            else if (signatureCounter == 2)
                unterschrift.Unterschrift3 = GetUnterschrift(unterschrift.Datum);
            unterschrift.ErledigungsStatus = GetArbeitsstatus();
            return unterschrift;
        }

        /// <summary>
        /// Renders the pad at scale 1, compresses it and signs the stream with the date; bitmap and
        /// stream are disposed when the method returns.
        /// </summary>
        object GetUnterschrift(DateTime datum)
        {
            using Bitmap bitmap = signature.GetImage(1f, false);
            using var stream = bitmap.CompressBitmap();
            return ClassSignature.GetSignedSignature(stream, datum);
        }

        /// <summary>
        /// The subtype is not used; it always shows the confirmation dialog and reports the step as
        /// handled.
        /// </summary>
        protected override bool DoOnNext(int subTyp)
        {
            DisplaySaveMessage();
            return true;
        }

        public void DisplaySaveMessage()
        {
            var builder = new AlertDialog.Builder(Activity);
            builder.SetTitle("Abschließen?");
            builder.SetMessage("Wollen Sie speichern?");
            builder.SetCancelable(false);
            builder.SetPositiveButton("OK", OkClicked);
            // Since && binds tighter than ||, the cash button needs the mode, a price table and
            // the detected external cash app together, or just the cash collection setting on its
            // own.
            if ((Ctrl.Bearbeitungsart == Bearbeitungsart.Neu ||
                 Ctrl.Bearbeitungsart == Bearbeitungsart.PreiseLaden ||
                 Ctrl.Bearbeitungsart == Bearbeitungsart.Erledigen || Ctrl.Bearbeitungsart == Bearbeitungsart.Bestellung || Ctrl.Bearbeitungsart == Bearbeitungsart.PdfNachbearbeiten) &&
                Ctrl.Dm.DmObjekt.DtPreise != null &&
                Ctrl.DevInfo.Config.KassandroDetected.GetValueOrDefault() == 1 ||
                Ctrl.DevInfo.Config.AndroidSettings.Barinkasso)
            {
                // Cash is offered only when the chosen status means partly or fully done.
                var erledigungsStatus = GetArbeitsstatus();
                if (erledigungsStatus == ErledigungsStatus.teilweise_erledigt ||
                    erledigungsStatus == ErledigungsStatus.vollständig_erledigt)
                    builder.SetNeutralButton("Barzahlung", BarClicked);
            }

            // In new mode the message is replaced by a warning when no sweeping was done, or when
            // the last one was, since then too few dates remain.
            if (Ctrl.Bearbeitungsart == Bearbeitungsart.Neu && !Ctrl.Dm.DmObjekt.DtLeistung.KehrungDurchgefuehrt())
                builder.SetMessage(
                    "ACHTUNG: Es wurde KEINE Kehrung durchgeführt!\nWollen Sie trotzdem die (leere) Unterschrift speichern?");
            else if (Ctrl.Bearbeitungsart == Bearbeitungsart.Neu &&
                     Ctrl.Dm.DmObjekt.DtLeistung.LetzteKehrungDurchgefuehrt())
                builder.SetMessage(
                    "ACHTUNG: Bei Nichtdurchführung einzelner Leistungen stehen für das Objekt nicht mehr genügend Kehrtermine zur Verfügung.\nIn der Folge bleiben Kehrungen offen!\nWollen Sie trotzdem speichern?");
            builder.SetNegativeButton("Abbruch", CancelClicked);
            builder.Create();
            builder.Show();
        }

        /// <summary>
        /// Dismissing without action; the signer can continue on the same pad.
        /// </summary>
        void CancelClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
        }

        void OkClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // Unless the price screen was just shown, the price action runs first with subtype 0,
            // then the collected data is closed.
            if (Ctrl.LastViewId != UnitTypeDefs.VIEW_PREISE)
                Ctrl.HandleAction(UnitTypeDefs.VIEW_PREISE, 0);
            Abschliessen(GetUnterschriftData());
        }

        void Abschliessen(UnterschriftData signData)
        {
            try
            {
                // The external time-tracking app gets a stop broadcast for the object; failures
                // are only logged so closing goes on.
                if (Ctrl.DevInfo.Config.TimeChimDetected.GetValueOrDefault() == 1)
                    Ctrl.SendTimeChimBroadcast(Activity, Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Objekt, "Stop");
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }

            // The post action runs only when no completed date is attached yet; if it returns
            // false the close stops here and the screen stays open.
            if (signData.TerminErledigt == null && !Ctrl.HandleAction(UnitTypeDefs.AID_POSTUNTERSCHRIFT, signData))
                return;
            // With a form wanted, the launcher opens it limited to the completed-date table; the
            // object is closed later by the finish notification handled in ctrl_OnNotifyChange.
            if (befundErstellung)
            {
                var frmLauncher = new FrmLauncher(Ctrl, Activity, false,
                    new List<IRecBase> {Ctrl.Dm.DmObjekt.MasterRecord});

                var befundParams = new BefundParams(Ctrl, signData.TerminErledigt as IRecObjekt)
                {
                    Preferred = new Dictionary<string, string>
                    {
                        {"TABLE", "TERMINERLEDIGT"},
                        {"EXCLUSIVE", "TRUE"}
                    }
                };
            
                frmLauncher.StartFormular(null, befundParams);
            }
            else
            {
                CloseObjekt();
            }
        }

        /// <summary>
        /// Tells the controller the post step is done, returns Ok with a Close extra to the caller
        /// and ends the activity.
        /// </summary>
        public void CloseObjekt()
        {
            Ctrl.DoNext(UnitTypeDefs.AID_POSTUNTERSCHRIFT, 0, false);
            var intent = new Intent();
            intent.PutExtra("Result", "Close");
            Activity.SetResult(Result.Ok, intent);
            Activity.Finish();
        }

        void BarClicked(object sender, DialogClickEventArgs e)
        {
            // Without a price table there is nothing to pay; the method returns before any action
            // runs.
            if (Ctrl.Dm.DmObjekt.DtPreise == null)
                return;
            if (Ctrl.LastViewId != UnitTypeDefs.VIEW_PREISE)
                Ctrl.HandleAction(UnitTypeDefs.VIEW_PREISE, 2);
            var kassandroData = Ctrl?.Dm.DmObjekt.DtPreise.PrepareBarzahlung();
            // Without the external cash app a local receipt number is made in the form
            // Idrange/yearMonth/counter.
            if (Ctrl.DevInfo.Config.KassandroDetected.GetValueOrDefault() != 1)
            {
                var signData = GetUnterschriftData();
                try
                {
                    using var preferences = Activity.GetSharedPreferences("AppChimState", FileCreationMode.Private);
                    var beleg = preferences.GetInt("Beleg", 1);
                    var letzterJahrMonat = preferences.GetInt("JahrMonat", 0);
                    // Two-digit year y and month m give y*100+m, so the value grows every month; a
                    // larger value than the stored one resets the counter, making the first
                    // receipt of a month number 1.
                    var jahrMonat = (DateTime.Today.Year - 2000) * 100 + DateTime.Today.Month;
                    if (jahrMonat > letzterJahrMonat)
                        beleg = 0;
                    var naechsterBeleg = beleg + 1;
                    signData.BelegNr = Ctrl.DevInfo.DbLoader.DieserAnwender.Idrange + "/" + jahrMonat +
                                       "/" + naechsterBeleg;
                    signData.Barbetrag = kassandroData.Barbetrag;
                    // The counter and month are written only after Abschliessen returns; an
                    // exception in it skips the write and shows the message instead.
                    Abschliessen(signData);
                    using var edit = preferences.Edit();
                    edit.PutInt("Beleg", naechsterBeleg);
                    edit.PutInt("JahrMonat", jahrMonat);
                    edit.Commit();
                }
                catch (Exception ex)
                {
                    Ctrl?.DisplayMessage(ex.Message);
                }
            }
            else
                try
                {
                    // The prepared JSON goes to the external app as the standard text extra;
                    // request code 706 links its answer to OnActivityResult.
                    var options = new Dictionary<string, object>
                    {
                        {"android.intent.extra.TEXT", kassandroData.Json}
                    };
                    Ctrl.StartForResult(Activity, this, UnitTypeDefs.VIEW_KASSANDRO,
                        706, options);
                }
                catch (Exception)
                {
                    Ctrl.DisplayMessage("Fehler beim Aufruf von Kassandro! - Ist Kassandro installiert?",
                        "Schnittstellenfehler");
                }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only the request started in BarClicked with code 706 is handled, and only when it
            // returned Ok, which Android reports as -1.
            if (requestCode == 706 && resultCode == -1)
            {
                var signData = GetUnterschriftData();
                signData.BelegNr = data.GetStringExtra("receiptNumber");
                signData.Barbetrag = data.GetDoubleExtra("price", 0.0);
                var rabatt = data.GetDoubleExtra("discountAbsolute", 0.0);
                // An absolute discount is taken as is; otherwise a percentage is turned into an
                // amount, treating the price as already discounted: price 90 at 10 percent gives
                // 90 * 0.1 / 0.9 = 10. At 100 percent the amount is set to 0, since the formula
                // would divide by zero.
                if (rabatt == 0.0)
                {
                    var prozent = data.GetDoubleExtra("discountPercentage", 0.0);
                    if (prozent == 100.0)
                        prozent = 0.0;
                    else if (prozent != 0.0)
                        prozent = signData.Barbetrag.GetValueOrDefault() * (prozent / 100.0) /
                               (1.0 - prozent / 100.0);
                    rabatt = prozent;
                }

                signData.RabattAbsolut = rabatt;
                Abschliessen(signData);
            }
        }
    }
}
