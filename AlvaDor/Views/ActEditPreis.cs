/*
 * Lets the user edit a work item's quantity, name, unit price and surcharge, showing gross and net
 * totals as they change. OnCreate obtains the record, from GlobalContentHolder after a state save
 * or from DtPreise, applies the current tariff's defaults and fills the fields. Each edit of
 * quantity, price or surcharge runs StoreRecord, which writes the fields into arbeit and redraws
 * the totals; the disableRefresh flag blocks that while LoadEditFields writes into the same
 * fields. The PreiseBrutto setting decides whether the price field and main total are gross or
 * net.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Widget;

using AlvaDor.Engine;
using AlvaDor.Views.Adapter;
using LorleVel;
using MeldaVex.DBConnection;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using ValreVio;

namespace AlvaDor.Views
{
    [Activity(Label = "Preis bearbeiten", Icon = "@drawable/icon")]
    public class ActEditPreis : ActEditBase
    {
        RecordArbeit arbeit;
        /// <summary>
        /// Set while LoadEditFields or StoreRecord writes to the views, so TextChanged events
        /// raised by those writes do not rerun StoreRecord and read half-filled fields.
        /// </summary>
        bool disableRefresh;
        AutoCompleteTextView tvBezeichnung;

        public override int GetViewId() { return (int)(enMobileView.WvEditPreis); }

        protected override void LoadContentView() { SetContentView(Resource.Layout.ActEditPreis); }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AttachDialogButtons();

            var gHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            if (bundle != null && bundle.GetString("EditRecord") == "Arbeit")
            {
                arbeit = gHolder.EditRecord as RecordArbeit;
                bundle.Remove("EditRecord");
            }
            else { arbeit = Ctrl.Dm.DmObjekt.DtPreise?.GetEditRecord(); }

            FindViewById<Button>(Resource.Id.btnTarif).Click += (o, args) =>
                                                                 {
                                                                     // Passes navigation to the tariff view to the
                                                                     // controller and closes this screen.
                                                                     Ctrl.HandleAction((int)enMobileViewAction.WaGoToTarif, GetViewId());
                                                                     Finish();
                                                                 };
            tvBezeichnung = FindViewById<AutoCompleteTextView>(Resource.Id.tvBezeichnung);
            AdpActv adpActv = new AdpActv(this, Ctrl.Dm.DmObjekt.DtLeistung.TarifBezeichnungen().ToArray());
            tvBezeichnung.Adapter = adpActv;
            tvBezeichnung.ItemClick += TvBezeichnung_ItemClick;

            // Tariff defaults are applied to arbeit before LoadEditFields, so the fields show the
            // filled-in values.
            LoadSelectedTarif(Ctrl.Dm.DmObjekt.DtLeistung.Tarif);
            LoadEditFields();

            // Attached after the initial load, so the texts written by LoadEditFields do not
            // trigger a store when the screen opens.
            FindViewById<EditText>(Resource.Id.tvPreis).TextChanged += (o, args) => StoreRecord();
            FindViewById<EditText>(Resource.Id.tvZuschlag).TextChanged += (o, args) => StoreRecord();
            FindViewById<EditText>(Resource.Id.tvStk).TextChanged += (o, args) => StoreRecord();
        }

        protected override void WriteRecordToContentHolder(Bundle bundle)
        {
            bundle.PutString("EditRecord", "Arbeit");
            var gHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            gHolder.EditRecord = arbeit;
        }

        private void TvBezeichnung_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Picking a suggestion looks up the tariff for that name, overwrites arbeit with its
            // defaults and redraws every field.
            LoadSelectedTarif(Ctrl.Dm.DmObjekt.DtLeistung.TarifZuBezeichnung(tvBezeichnung.Text));
            LoadEditFields();
        }

        protected override void StoreRecord()
        {
            if (disableRefresh || arbeit == null) { return; }
            disableRefresh = true;
            // Empty or non-numeric quantity becomes 0.
            try { arbeit.Stk = int.Parse(FindViewById<EditText>(Resource.Id.tvStk).Text); }
            catch { arbeit.Stk = 0; }
            arbeit.Bezeichnung = tvBezeichnung.Text;

            string eingabe = FindViewById<EditText>(Resource.Id.tvPreis).Text;

            // When the text contains a comma, dots are taken as thousands separators and removed;
            // otherwise dots become commas; the euro sign is then stripped so values formatted
            // with {0:c} can be read back. Example: "1.234,50 €" becomes "1234,50 " and "12.5"
            // becomes "12,5", then double.TryParse reads them with the current culture.
            // Unparseable or empty text leaves the stored price unchanged.
            if (!string.IsNullOrEmpty(eingabe) && double.TryParse((eingabe.Contains(",") ? eingabe.Replace(".", "") : eingabe.Replace('.', ',')).Replace("€", ""), out double preis))
            {
                // With PreiseBrutto set the entry is the gross unit price, otherwise the net one.
                if (((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto)
                { arbeit.HlPreisBrutto = preis; }
                else { arbeit.Hlpreis = preis; }
            }

            // Empty or non-numeric surcharge becomes null rather than 0.
            try { arbeit.Zuschlag = int.Parse(FindViewById<EditText>(Resource.Id.tvZuschlag).Text); }
            catch { arbeit.Zuschlag = null; }
            // The main total follows the price entry mode and the second total shows the other
            // one; with PreiseBrutto set, tvSumme shows Brutto, tvBruttoNettoSumme shows Netto and
            // the label reads "Netto".
            FindViewById<TextView>(Resource.Id.tvSumme).Text = ((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? string.Format("{0:c}", arbeit.Brutto) : string.Format("{0:c}", arbeit.Netto);
            FindViewById<TextView>(Resource.Id.tvBruttoNettoSumme).Text = !((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? string.Format("{0:c}", arbeit.Brutto) : string.Format("{0:c}", arbeit.Netto);
            FindViewById<TextView>(Resource.Id.tvBruttoNetto).Text = ((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? "Netto" : "Brutto";
            disableRefresh = false;
        }

        private void LoadSelectedTarif(RecordTarif tarif)
        {
            // Defaults come from the tariff number and the price class of the first Objekt entry;
            // a null tariff leaves arbeit unchanged.
            if (tarif != null) { Ctrl.Dm.DmObjekt.DtPreise?.FillTarifDefault(arbeit, tarif.Tarifnr, Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Preisklasse); }
        }

        void LoadEditFields()
        {
            if (arbeit == null) { return; }
            disableRefresh = true;
            FindViewById<EditText>(Resource.Id.tvStk).Text = arbeit.Stk?.ToString();
            tvBezeichnung.Text = arbeit.Bezeichnung;
            FindViewById<EditText>(Resource.Id.tvPreis).Text = ((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? string.Format("{0:c}", arbeit.HlPreisBrutto) : string.Format("{0:c}", arbeit.Hlpreis);

            FindViewById<EditText>(Resource.Id.tvZuschlag).Text = arbeit.Zuschlag.ToString();
            FindViewById<TextView>(Resource.Id.tvStk).Text = arbeit.Stk?.ToString();
            FindViewById<TextView>(Resource.Id.tvSumme).Text = ((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? string.Format("{0:c}", arbeit.Brutto) : string.Format("{0:c}", arbeit.Netto);
            FindViewById<TextView>(Resource.Id.tvBruttoNettoSumme).Text = !((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? string.Format("{0:c}", arbeit.Brutto) : string.Format("{0:c}", arbeit.Netto);
            FindViewById<TextView>(Resource.Id.tvBruttoNetto).Text = ((IAndroidConfiguration)(object)Ctrl.DevInfo.Config).AndroidSettings.PreiseBrutto ? "Netto" : "Brutto";

            disableRefresh = false;
        }

        protected override bool SaveChanges()
        {
            try
            {
                StoreRecord();
                Ctrl?.Dm.DmObjekt.DtPreise?.SaveRecord(arbeit);
                return true;
            }
            catch (Exception ex)
            {
                Ctrl?.DisplayMessage(ex.Message, "Fehler");
                return false;
            }
        }
    }
}
