/*
 * Shows a firing system's measurement as a tabbed form with MessungDetailsFragment pages, and
 * takes measurement data from an external device through the helper in MgAh. Data arrives on one
 * of two paths. HTTP-based helpers are polled in ReceiveResult, which runs on every resume while
 * AwaitsResult is set. URI-based apps return through OnActivityResult with request code 707. Both
 * paths parse the text with FillData, copy the values into the emission, clear AwaitsResult and
 * redisplay tab 1 via RefreshMessung. Saving writes form type 5 and closes with Result.Ok only if
 * the save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using AlvaDor.Views.Activities;
using AlvaDor.Views.Formular;
using AlvaDor.Views.Helper;
using BraneRa;
using JALVORO.Controller;
using QuaneNo.Records.Anlage.MessungHandler;
using static LorleVel.UnitTypeDefs;

namespace AlvaDor.Views.FormFix
{
    /// <summary>
    /// Maske der Messung einer Feuerstätte in Reitern (Prüfung, Emission, berechnete Werte, Visuell/Mängel,
    /// Speichern; MessungDetailsFragment). Die Messdaten kann ein Messgerät liefern (MessgeraeteAppHelper).
    /// </summary>
    [Activity(Label = "Messung", Icon = "@drawable/icon", LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class ActTabViewMessung : StandardActivity, IOnHttpResultReceiver
    {
        #region Properties
        /// <summary>
        /// Helfer des Messgeräts, von dem die Messdaten kommen
        /// </summary>
        public MessgeraeteAppHelper MgAh { get; set; }

        /// <summary>
        /// Beim Anzeigen der Emission fragen, ob die Daten von einem Messgerät kommen sollen
        /// </summary>
        public bool ShowQDialog { get; set; }

        public bool ViewReady { get; set; }

        public bool AwaitsResult { get; set; }

        public string HttpResult { get; set; }

        public IDataModulMessungen Dmm => Dm;
        #endregion

        public override int GetViewId()
        {
            return (int)ControllerActions.FeuerEditMessung;
        }

        protected override TabWrapperBase InitializeTabWrapper()
        {
            // eine neue Messung fragt zuerst nach dem Messgerät
            ShowQDialog = Ctrl.ExchangeObject is Dictionary<string, int> param && param.TryGetValue("Neu", out int neu) && neu == 1;
            return new MessungTabWrapper(this);
        }

        #region Messgerät
        public void ReceiveResult()
        {
            try
            {
                // Nothing happens unless a device call set AwaitsResult and a helper is installed,
                // which makes the call in OnResume a no-op when no device result is pending.
                if (!AwaitsResult || MgAh == null)
                    return;

                string result = null;
                if (MgAh is EuroSoftMessgeraeteAppHelper euroSoft)
                    result = euroSoft.GetEuroSoftResult();
                else if (MgAh is IWoehlerMessgeraeteHelper woehler)
                {
                    // Wöhler helpers fetch in the background and report through the
                    // IOnHttpResultReceiver members themselves, so this path returns without
                    // touching HttpResult.
                    woehler.GetWoehlerResult();
                    return;
                }
                else if (MgAh is Testo300MessgeraeteAppHelper testo)
                    result = testo.GetTestoResult();

                // For any other helper type result stays null, and OnReceivingHTTPResults then
                // does nothing.
                HttpResult = result;
                OnReceivingHTTPResults();
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        public void OnReceivingHTTPResults()
        {
            // An empty answer, or one that FillData rejects, leaves AwaitsResult set, so the next
            // resume polls the device again.
            if (string.IsNullOrEmpty(HttpResult) || !Dmm.DatenMessungen.FillData(HttpResult, MessungsParser.qCAL))
                return;

            Dmm.DatenMessungen.ValuesToEmission();
            AwaitsResult = false;
            RefreshMessung();
        }

        /// <summary>
        /// Die Emission mit den Daten des Messgeräts neu anzeigen, ohne erneut nach dem Messgerät zu fragen
        /// </summary>
        public void RefreshMessung()
        {
            ViewReady = true;
            ShowQDialog = false;
            // Tab 1 is the emission page. ShowQDialog is cleared first so that reselecting it does
            // not ask for the device again.
            TabWrapper?.SelectTab(1, true);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ReceiveResult();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // 707 is the request code EcomMessgeraeteAppHelper starts with. A cancelled result or
            // one without a data URI is ignored, and AwaitsResult stays as it was.
            if (requestCode == 707 && resultCode == Result.Ok && data?.Data != null)
            {
                // The URI is rebuilt from the scheme and the still-encoded remainder, so FillData
                // receives the URL-encoded XML as the app sent it.
                string uri = data.Data.Scheme + ":" + data.Data.EncodedSchemeSpecificPart;
                if (Dmm.DatenMessungen.FillData(uri, MessungsParser.qCAL))
                {
                    Dmm.DatenMessungen.ValuesToEmission();
                    AwaitsResult = false;
                    RefreshMessung();
                }
            }
        }
        #endregion

        #region TabWrapper
        private class MessungTabWrapper : TabWrapperBase
        {
            // Formulartyp der Messung (IDataTabView)
            private const int TypMessung = 5;

            private readonly ActTabViewMessung act;

            public MessungTabWrapper(ActTabViewMessung act) : base(act, act.Dm, act.Ctrl)
            {
                this.act = act;
            }

            protected override List<TabItem> LoadTabItems()
            {
                return FormatHelper.MessungTitles.Select(t => new TabItem { Title = t.MyTitle, IconResource = t.ResImage, IconPath = t.ImagePath }).ToList();
            }

            protected override bool CheckMandatoryFields()
            {
                return Data.CheckMandatoryFields(TypMessung);
            }

            protected override Fragment LoadDetailsFragment(int position)
            {
                return MessungDetailsFragment.NewInstance(position);
            }

            protected override void SaveAndClose(object afterparam)
            {
                // On failure the form stays open and only an error message is shown.
                if (!Data.SaveFormular(TypMessung))
                {
                    Ctrl.DisplayMessage("Die Messung konnte nicht gespeichert werden", "Fehler", MessageTyp.Error);
                    return;
                }
                act.SetResult(Result.Ok);
                act.Finish();
            }
        }
        #endregion
    }
}
