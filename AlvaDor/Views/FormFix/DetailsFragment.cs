/*
 * Builds the editing pages for one RecordKessel. A fragment created with an integer "selection"
 * inflates one of six layouts (general, Heizkessel, Brenner, other systems, contacts, Messungen)
 * and binds its widgets to the record that the host activity's Dm.GetEditRecord returns. Each
 * FormatHelper setter gets a field's current value and a lambda that writes back into the shared
 * feuer field, so every page edits the same record object. OnCreateView must run first, because it
 * sets detailsActivity and feuer, which all Load methods, click handlers and save methods use.
 * SaveAndClose and SaveAndOpenMessung persist feuer through DtAnlage.SaveRecord before leaving the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor.Views.Activities;
using AlvaDor.Views.Adapter;
using AlvaDor.Views.Helper;
using BraneRa;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Records.Anlage.EntityEnhanced;
using WNGlobals;
using QuaneNo.Base;
using MeldaVex;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using BriteDor;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace AlvaDor.Views.FormFix
{
    /// <summary>
    /// One instance shows exactly one page, fixed by its "selection" argument; the fields below are
    /// filled during OnCreateView and read later by the click handlers it installs.
    /// </summary>
    class DetailsFragment : Fragment
    {
        /// <summary>
        /// Host activity, assigned on every OnCreateView; null before that, so SaveAndClose and
        /// SaveAndOpenMessung must not be called before the view exists.
        /// </summary>
        StandardActivity detailsActivity;
        /// <summary>
        /// Record under edit, fetched once per view creation; every binding lambda and both save
        /// methods work on this same reference.
        /// </summary>
        RecordKessel feuer;
        /// <summary>
        /// Exists only after the Heizkessel page was built; on the other pages it stays null, which
        /// is why each use goes through the null-conditional operator.
        /// </summary>
        private KesaHelper kesaHelper;
        /// <summary>
        /// Returns the "selection" argument, or 0 when the bundle lacks that key; it is null only
        /// when Arguments itself is null, and no switch case matches null.
        /// </summary>
        public int? ItemId => Arguments?.GetInt("selection", 0);

        /// <summary>
        /// The page number is stored in the Arguments bundle rather than in a field, because
        /// Android restores a fragment's arguments when it re-creates the fragment, so the same
        /// page comes back.
        /// </summary>
        public static DetailsFragment NewInstance(int selection)
        {
            var detailsFrag = new DetailsFragment { Arguments = new Bundle() };
            detailsFrag.Arguments.PutInt("selection", selection);
            return detailsFrag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                // A host that is not a StandardActivity makes this cast throw; the catch below
                // logs it and the fragment returns no view.
                detailsActivity = (StandardActivity)Activity;
                // Each case sets SupportActionBar.Title, so without an action bar nothing is built
                // and the fragment returns null instead of throwing later.
                if (detailsActivity?.SupportActionBar == null)
                    return null;
                // Taken fresh on each view creation, so a re-created view binds to whatever record
                // the activity is editing at that moment.
                feuer = detailsActivity.Dm.GetEditRecord();
                var selection = ItemId;
                // Only 0 to 5 have pages; any other value, including null, leaves the switch and
                // reaches the final return null.
                switch (selection)
                {
                    // Every case follows the same order: inflate with attachToRoot false (the
                    // framework attaches the returned view), bind the fields, then set both the
                    // action bar title and the activity title to the same text.
                    case 0:
                        var view = inflater.Inflate(Resource.Layout.DetailsAllgemein, container, false);
                        LoadAllgemeineFields(view);
                        detailsActivity.SupportActionBar.Title = "Allgemeine Details";
                        detailsActivity.Title = "Allgemeine Details";
                        return view;
                    case 1:
                        var view1 = inflater.Inflate(Resource.Layout.DetailsHeizkessel, container, false);
                        LoadHeizkesselFields(view1);
                        detailsActivity.SupportActionBar.Title = "Heizkessel Details";
                        detailsActivity.Title = "Heizkessel Details";
                        return view1;
                    case 2:
                        var view2 = inflater.Inflate(Resource.Layout.DetailsBrenner, container, false);
                        LoadBrennerFields(view2);
                        detailsActivity.SupportActionBar.Title = "Brenner Details";
                        detailsActivity.Title = "Brenner Details";
                        return view2;
                    case 3:
                        var view3 = inflater.Inflate(Resource.Layout.DetailsSonstige, container, false);
                        LoadSonstigeFields(view3);
                        detailsActivity.SupportActionBar.Title = "Sonstige Anlagen";
                        detailsActivity.Title = "Sonstige Anlagen";
                        return view3;
                    case 4:
                        var view4 = inflater.Inflate(Resource.Layout.DetailsKontaktinformationen, container, false);
                        LoadKontaktFields(view4);
                        detailsActivity.SupportActionBar.Title = "Kontaktinformationen";
                        detailsActivity.Title = "Kontaktinformationen";
                        return view4;
                    // Page 5 uses the Messungen layout, whose list opens or creates measurements
                    // instead of editing feuer fields directly.
                    case 5:
                        var view5 = inflater.Inflate(Resource.Layout.Messungen, container, false);
                        LoadMessungen(view5);
                        detailsActivity.SupportActionBar.Title = "Messungen";
                        detailsActivity.Title = "Messungen";
                        return view5;
                }
            }
            catch (Exception ex)
            {
                // Errors are collected, not rethrown; a failure partway through binding still ends
                // in a null view for this page.
                BraneRa.SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
            // Reached when the switch matches nothing or after an exception was logged.
            return null;
        }

        /// <summary>
        /// Unregisters the KesaHelper, if the Heizkessel page created one, before the record is
        /// saved; the save goes through Ctrl.Dm.DmObjekt.DtAnlage, the same path SaveAndOpenMessung
        /// uses.
        /// </summary>
        public void SaveAndClose(object param)
        {
            kesaHelper?.Unregister();
            detailsActivity.Ctrl.Dm.DmObjekt.DtAnlage.SaveRecord(feuer);
            // Runs only if SaveRecord returned normally; an exception from the save leaves the
            // activity open, because nothing in this method catches it.
            detailsActivity.Finish();
        }

        /// <summary>
        /// Binds the general page: Rauchfang spinner, numbers and names, Altanlage flag, fuel
        /// spinner and the three radio groups for Brennstoffart, Intervall and Brennertyp.
        /// </summary>
        void LoadAllgemeineFields(View view)
        {
            var anlnr = view.FindViewById<EditText>(Resource.Id.feuerstelle_anlagennr_edittext);
            var feuernr = view.FindViewById<EditText>(Resource.Id.feuerstelle_feuernr_edittext);
            var altanlage = view.FindViewById<CheckBox>(Resource.Id.altanlage_checkbox);
            var bezeichung = view.FindViewById<AutoCompleteTextView>(Resource.Id.feuerstelle_bezeichnung_actv);
            var aggrRadiogroup = view.FindViewById<RadioGroup>(Resource.Id.feuer_aggregatszustand_radiogroup);
            RadioButton rbSymbolFest = view.FindViewById<RadioButton>(Resource.Id.feuer_aggregatszustand_fest_radiobutton);
            RadioButton rbSymbolGas = view.FindViewById<RadioButton>(Resource.Id.feuer_aggregatszustand_gas_radiobutton);
            RadioButton rbSymbolOel = view.FindViewById<RadioButton>(Resource.Id.feuer_aggregatszustand_oel_radiobutton);
            RadioButton rbSymbolFrei = view.FindViewById<RadioButton>(Resource.Id.feuer_aggregatszustand_frei_radiobutton);
            RadioButton rbSymbolUnbekannt = view.FindViewById<RadioButton>(Resource.Id.feuer_aggregatszustand_unbekannt_radiobutton);
            var spinBrennstoff = view.FindViewById<Spinner>(Resource.Id.brennstofftyp_spinner);
            var brennerTyp = view.FindViewById<RadioGroup>(Resource.Id.feuer_brennertyp_radiogroup);
            RadioButton rbBrennerGeblaese = view.FindViewById<RadioButton>(Resource.Id.feuer_brennertyp_geblaese_radiobutton);
            RadioButton rbBrennerAtmosp = view.FindViewById<RadioButton>(Resource.Id.feuer_brennertyp_atmosp_radiobutton);
            RadioButton rbBrennerBrennwert = view.FindViewById<RadioButton>(Resource.Id.feuer_brennertyp_brennwert_radiobutton);
            var intervallRadiogroup = view.FindViewById<RadioGroup>(Resource.Id.feuer_intervall_radiogroup);
            RadioButton rbSymbol12 = view.FindViewById<RadioButton>(Resource.Id.feuer_intervall_12_radiobutton);
            RadioButton rbSymbol24 = view.FindViewById<RadioButton>(Resource.Id.feuer_intervall_24_radiobutton);
            RadioButton rbSymbol36 = view.FindViewById<RadioButton>(Resource.Id.feuer_intervall_36_radiobutton);
            RadioButton rbSymbolNicht = view.FindViewById<RadioButton>(Resource.Id.feuer_intervall_nicht_radiobutton);
            var spinFang = view.FindViewById<Spinner>(Resource.Id.fang_spinner);

            // Adapter
            var fangeList = detailsActivity.Ctrl.Dm.DmObjekt.DtFaenge.Faenge;
            // The spinner lists the Faenge collection of DtFaenge; AdapterSetter gets the current
            // Rauchfang and a lambda that stores the chosen value back into feuer.
            var adpFang = new AdpFang(new AdapterHostInfo(detailsActivity), fangeList, true);
            spinFang.Adapter = adpFang;
            FormatHelper.AdapterSetter(spinFang, adpFang, (o) => { feuer.Rauchfang = o; }, feuer.Rauchfang, true);

            // FeuerFormat
            anlnr.Enabled = detailsActivity.Ctrl.DevInfo.DbLoader.DbVersion.Land != 7 ? true : false;
            // The editable case writes to Anlagennummer and takes part in the mandatory-field
            // list; otherwise Anlnr is only displayed, with no setter, so typing there changes
            // nothing in feuer.
            if (anlnr.Enabled)
                FormatHelper.EditTextSetter(anlnr, (o) => { feuer.Anlagennummer = o; }, feuer.Anlagennummer, detailsActivity, nameof(feuer.Anlagennummer), detailsActivity.Dm.MandatoryFeuerFields);
            else
                anlnr.Text = feuer.Anlnr;
            // The feuernr widget is bound to Bezeichnung, not to a field named after the widget.
            FormatHelper.EditTextSetter(feuernr, (o) => { feuer.Bezeichnung = o; }, feuer.Bezeichnung, detailsActivity, nameof(feuer.Bezeichnung), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.CbSetter(altanlage, (o) => { feuer.Altanlage = o; }, feuer.Altanlage);
            FormatHelper.EditTextSetter(bezeichung, (o) => { feuer.Typbezeichnung = o; }, feuer.Typbezeichnung, detailsActivity, nameof(feuer.Typbezeichnung), detailsActivity.Dm.MandatoryFeuerFields, 28);
            // Links the two text widgets as a chain in this order.
            FormatHelper.SetNavigationChain(feuernr, bezeichung);

            // Brennstoff Fields
            var brenndaten = detailsActivity.Dm.ZulaessigeBrennstoffListe();
            var adpBrennstoff = new AdpKennungBrennstoff(new AdapterHostInfo(detailsActivity), brenndaten);
            spinBrennstoff.Adapter = adpBrennstoff;
            FormatHelper.AdapterSetter(spinBrennstoff, adpBrennstoff, (o) => { feuer.Brennstofftyp = o; }, feuer.Brennstofftyp, true);
            // These five buttons are handed to RadioGroupSetter next to
            // UnitGlobals.BRENNSTOFFARTEN, so the array order has to stay in step with that table.
            RadioButton[] radioButtons = new[] { rbSymbolFest, rbSymbolGas, rbSymbolOel, rbSymbolFrei, rbSymbolUnbekannt };
            FormatHelper.RadioGroupSetter(aggrRadiogroup, radioButtons, UnitGlobals.BRENNSTOFFARTEN,
                (o) => { if (o != null && !o.Equals(feuer.Brennstoffart))
                    {
                        feuer.Brennstoffart = o;
                        // "F" keeps an existing Beschickungsart or defaults it to
                        // BESCHICKUNGSARTEN[0][0]; any other type clears it. Example: switching
                        // from "F" to another type sets it to null, and switching back to "F" then
                        // sets the default, since the old value is gone. The Heizkessel page shows
                        // the Beschickung section only for "F".
                        if (feuer.Brennstoffart == "F")
                            feuer.Beschickungsart = feuer.Beschickungsart ?? UnitGlobals.BESCHICKUNGSARTEN[0][0];
                        else
                            feuer.Beschickungsart = null;
                        // Reloads the existing adapter in place instead of creating a new one, so
                        // the spinner keeps the same adapter that AdapterSetter was given.
                        adpBrennstoff.ReloadDataSet(detailsActivity.Dm.ZulaessigeBrennstoffListe());
                    }
                }, feuer.Brennstoffart, nameof(feuer.Brennstoffart), detailsActivity.Dm.MandatoryFeuerFields);

            // The record value is shown through Convert.ToInt32, so a null Intervall appears as 0.
            // The chosen value is stored with Convert.ToInt16, which throws for a non-numeric
            // string and returns 0 for null.
            RadioButton[] messintervall = new[] { rbSymbol12, rbSymbol24, rbSymbol36, rbSymbolNicht };
            FormatHelper.RadioGroupSetter(intervallRadiogroup, messintervall, UnitGlobals.MESSINTERVALL,
                (o) => { feuer.Intervall = Convert.ToInt16(o); }, Convert.ToInt32(feuer.Intervall), nameof(feuer.Intervall), detailsActivity.Dm.MandatoryFeuerFields);

            // Three buttons paired with UnitGlobals.BRENNERTYPEN; unlike Brennstoffart, this
            // lambda stores every value it receives, without a null or equality check.
            RadioButton[] brennertypen = new[] { rbBrennerGeblaese, rbBrennerAtmosp, rbBrennerBrennwert };
            FormatHelper.RadioGroupSetter(brennerTyp, brennertypen, UnitGlobals.BRENNERTYPEN,
                (o) => { feuer.Brennertyp = o; }, feuer.Brennertyp, nameof(feuer.Brennertyp), detailsActivity.Dm.MandatoryFeuerFields);
        }

        /// <summary>
        /// Binds the Heizkessel page: manufacturer and type through a KesaHelper, kettle spinner,
        /// year, numbers, Puffer, output range, Beschickung and a button for the allowed-fuels
        /// dialog.
        /// </summary>
        private void LoadHeizkesselFields(View view)
        {
            var hersteller = view.FindViewById<AutoCompleteTextView>(Resource.Id.hersteller_actv);
            var kesselArt = view.FindViewById<Spinner>(Resource.Id.kesselart_spinner);
            var typ = view.FindViewById<AutoCompleteTextView>(Resource.Id.w_type_actv);
            var baujahr = view.FindViewById<EditText>(Resource.Id.baujahr_edittext);
            var typenschild = view.FindViewById<CheckBox>(Resource.Id.typenschild_checkbox);
            var herstellerNr = view.FindViewById<EditText>(Resource.Id.herstellernr_edittext);
            var puffer = view.FindViewById<EditText>(Resource.Id.pufferspeicher_edittext);
            var pufferSpeicher = view.FindViewById<RadioGroup>(Resource.Id.pufferspeicher_radiogroup);
            RadioButton rbPufferJa = view.FindViewById<RadioButton>(Resource.Id.pufferspeicher_ja_radiobutton);
            RadioButton rbPufferNein = view.FindViewById<RadioButton>(Resource.Id.pufferspeicher_nein_radiobutton);
            RadioButton rbPufferNicht = view.FindViewById<RadioButton>(Resource.Id.pufferspeicher_nicht_radiobutton);
            var waermeLeistungVon = view.FindViewById<EditText>(Resource.Id.nennwaerme_leistung_von_edittext);
            var waermeLeistungBis = view.FindViewById<EditText>(Resource.Id.nennwaerme_leistung_bis_edittext);
            var brennstoffWaemeLeistung = view.FindViewById<EditText>(Resource.Id.brennstoff_waermeleistung_edittext);
            var beschickungsArt = view.FindViewById<LinearLayout>(Resource.Id.feuer_beschickung_layout);
            var beschickungsRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.feuer_beschickung_radiogroup);
            RadioButton rbBeschickungManuell = view.FindViewById<RadioButton>(Resource.Id.feuer_beschickung_manuell_radiobutton);
            RadioButton rbBeschickungAuto = view.FindViewById<RadioButton>(Resource.Id.feuer_beschickung_automatisch_radiobutton);
            var dialogCallButton = view.FindViewById<Button>(Resource.Id.zulaessige_brennstoffe_button);

            // Adapter
            kesaHelper?.Unregister();
            // The helper gets both autocomplete fields and four setters, one each for manufacturer
            // name, manufacturer id, type name and type id.
            kesaHelper = new KesaHelper(feuer, detailsActivity, hersteller, typ, (s) => { feuer.Kesselhersteller = s; }, (i) => { feuer.Kesaherstellerid = i; }, (a) => { feuer.W_type = a; }, (o) => { feuer.Kesatypid = o; }, nameof(feuer.Kesselhersteller), detailsActivity.Dm.MandatoryFeuerFields);
            // Text is filled only for non-null values, so an empty record leaves the layout's
            // default text in place.
            if (feuer.Kesselhersteller != null)
                hersteller.Text = feuer.Kesselhersteller;
            if (feuer.W_type != null)
                typ.Text = feuer.W_type;
            // The kettle spinner entries come from EingabeNachTyp with argument 9; the Brenner
            // page uses 10 for its own spinner.
            var spinnerInputEingabe = detailsActivity.Dm.EingabeNachTyp(9);
            AdpSpinnerEingabe adpKessel = new AdpSpinnerEingabe(new AdapterHostInfo(detailsActivity), spinnerInputEingabe, true);
            kesselArt.Adapter = adpKessel;
            FormatHelper.AdapterSetter(kesselArt, adpKessel, (o) => { feuer.Kesselart = o; }, feuer.Kesselart, false);

            FormatHelper.EditTextSetter(baujahr, (o) => { feuer.W_baujahr = o; }, feuer.W_baujahr, detailsActivity, nameof(feuer.W_baujahr), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(herstellerNr, (o) => { feuer.Herstellernr = o; }, feuer.Herstellernr, detailsActivity, nameof(feuer.Herstellernr), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(puffer, (o) => { feuer.Z03 = o; }, feuer.Z03, detailsActivity, nameof(feuer.Z03), detailsActivity.Dm.MandatoryFeuerFields);
            // Typenschild is stored in B11 and the Puffer radio group in B01; the record's field
            // names are generic, so the widget names are the only guide to what each one holds.
            FormatHelper.CbSetter(typenschild, (o) => { feuer.B11 = o; }, feuer.B11);
            RadioButton[] radioButtons = new[] { rbPufferJa, rbPufferNein, rbPufferNicht };
            // Three buttons paired with UnitGlobals.BOOLX, kept in array order.
            FormatHelper.RadioGroupSetter(pufferSpeicher, radioButtons, UnitGlobals.BOOLX,
                (o) => { feuer.B01 = o; }, feuer.B01, nameof(feuer.B01), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(waermeLeistungVon, (o) => { feuer.Nennleistung_min = o; }, feuer.Nennleistung_min, detailsActivity, nameof(feuer.Nennleistung_min), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(waermeLeistungBis, (o) => { feuer.Nennleistung_max = o; }, feuer.Nennleistung_max, detailsActivity, nameof(feuer.Nennleistung_max), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(brennstoffWaemeLeistung, (o) => { feuer.Z04 = o; }, feuer.Z04, detailsActivity, nameof(feuer.Z04), detailsActivity.Dm.MandatoryFeuerFields);
            // Visibility is decided once, while the page is built; a Brennstoffart change on the
            // general page takes effect here the next time this page is created.
            beschickungsArt.Visibility = feuer.Brennstoffart == "F" ? ViewStates.Visible : ViewStates.Gone;
            RadioButton[] beschickungsartRB = new[] { rbBeschickungManuell, rbBeschickungAuto };
            // The Beschickungsart group is bound even when its section is hidden, so a stored
            // value survives a hidden section.
            FormatHelper.RadioGroupSetter(beschickungsRadioGroup, beschickungsartRB, UnitGlobals.BESCHICKUNGSARTEN,
                (o) => { feuer.Beschickungsart = o; }, feuer.Beschickungsart, nameof(feuer.Beschickungsart), detailsActivity.Dm.MandatoryFeuerFields);

            // Chains the eight text widgets in on-screen order.
            FormatHelper.SetNavigationChain(hersteller, typ, baujahr, herstellerNr, puffer, waermeLeistungVon, waermeLeistungBis, brennstoffWaemeLeistung);
            // Removes any fragment tagged "dialog" and shows the new DialogBrennstoffe in the same
            // transaction, so at most one such dialog is open. Adding to the back stack lets Back
            // undo the transaction. Show(transaction, tag) commits it.
            dialogCallButton.Click += (o, e) =>
            {
                var ft = Activity.SupportFragmentManager.BeginTransaction();
                var prev = Activity.SupportFragmentManager.FindFragmentByTag("dialog");
                if (prev != null)
                    ft.Remove(prev);
                ft.AddToBackStack(null);
                DialogBrennstoffe.NewInstance(null)
                    .Show(ft, "dialog");
            };
        }
        /// <summary>
        /// Binds the Brenner page; here the manufacturer is a plain text field with no KesaHelper,
        /// so no manufacturer or type id is written for the burner.
        /// </summary>
        private void LoadBrennerFields(View view)
        {
            var hersteller = view.FindViewById<AutoCompleteTextView>(Resource.Id.hersteller_brenner_actv);
            var typ = view.FindViewById<EditText>(Resource.Id.type_brenner_edittext);
            var brennerArt = view.FindViewById<Spinner>(Resource.Id.brennerart_spinner);
            var baujahr = view.FindViewById<EditText>(Resource.Id.baujahr_brenner_edittext);
            var regeleinrichtung = view.FindViewById<CheckBox>(Resource.Id.regeleinrichtung_checkbox);
            var betriebsweise = view.FindViewById<RadioGroup>(Resource.Id.betriebsweise_radiogroup);
            RadioButton rbBetriebsweiseEin = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_ein_radiobutton);
            RadioButton rbBetriebsweiseMehr = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_mehr_radiobutton);
            RadioButton rbBetriebsweiseMod = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_mod_radiobutton);
            var leistungsbereichVon = view.FindViewById<EditText>(Resource.Id.leistungsbereich_von_edittext);
            var leistungsbereichBis = view.FindViewById<EditText>(Resource.Id.leistungsbereich_bis_edittext);
            var dialogCallButton = view.FindViewById<Button>(Resource.Id.brenner_zulaessige_brennstoffe_button);

            FormatHelper.EditTextSetter(hersteller, (o) => { feuer.Brennerhersteller = o; }, feuer.Brennerhersteller, detailsActivity, nameof(feuer.Brennerhersteller), detailsActivity.Dm.MandatoryFeuerFields, 34);
            // Brennerinrichtung
            var widgetBrennerinrichtung = detailsActivity.Dm.EingabeNachTyp(10);
            AdpSpinnerEingabe adpBrennerart = new AdpSpinnerEingabe(new AdapterHostInfo(detailsActivity), widgetBrennerinrichtung, true);
            brennerArt.Adapter = adpBrennerart;
            FormatHelper.AdapterSetter(brennerArt, adpBrennerart, (o) => { feuer.Brennerart = o; }, feuer.Brennerart, false);
            
            FormatHelper.EditTextSetter(typ, (o) => { feuer.V_type = o; }, feuer.V_type, detailsActivity, nameof(feuer.V_type), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(baujahr, (o) => { feuer.V_baujahr = o; }, feuer.V_baujahr, detailsActivity, nameof(feuer.V_baujahr), detailsActivity.Dm.MandatoryFeuerFields);
            // Regeleinrichtung goes to Regelung_man, Leistungsbereich from and to go to Z01 and
            // Z02, and the Betriebsweise group goes to B10.
            FormatHelper.CbSetter(regeleinrichtung, (o) => { feuer.Regelung_man = o; }, feuer.Regelung_man);
            FormatHelper.EditTextSetter(leistungsbereichVon, (o) => { feuer.Z01 = o; }, feuer.Z01, detailsActivity, nameof(feuer.Z01), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(leistungsbereichBis, (o) => { feuer.Z02 = o; }, feuer.Z02, detailsActivity, nameof(feuer.Z02), detailsActivity.Dm.MandatoryFeuerFields);
            // Three buttons matched to UnitGlobals.BRENNERBETRIEBSWEISE in array order.
            RadioButton[] radioButtons = new[] { rbBetriebsweiseEin, rbBetriebsweiseMehr, rbBetriebsweiseMod };
            FormatHelper.RadioGroupSetter(betriebsweise, radioButtons, UnitGlobals.BRENNERBETRIEBSWEISE,
                (o) => { feuer.B10 = o; }, feuer.B10, nameof(feuer.B10), detailsActivity.Dm.MandatoryFeuerFields);

            FormatHelper.SetNavigationChain(hersteller, typ, baujahr, leistungsbereichVon, leistungsbereichBis);
            // The same single-dialog pattern as the Heizkessel page, but the transaction is built
            // on this fragment's FragmentManager.
            dialogCallButton.Click += (o, e) =>
            {
                var ft = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("dialog");
                if (prev != null)
                    ft.Remove(prev);
                ft.AddToBackStack(null);
                DialogBrennstoffe.NewInstance(null)
                    .Show(ft, "dialog");
            };
        }

        /// <summary>
        /// Binds the other-systems page: flags B02 to B08 with their companion text fields, two
        /// area fields, a nine-way Anlagenstatus group and a free note.
        /// </summary>
        private void LoadSonstigeFields(View view)
        {
            var elektroHeizung = view.FindViewById<CheckBox>(Resource.Id.elektroheizung_checkbox);
            var reserveAnlage = view.FindViewById<CheckBox>(Resource.Id.reserveanlage_checkbox);
            var kachelOfen = view.FindViewById<CheckBox>(Resource.Id.kachelofen_checkbox);
            var einzelOfen = view.FindViewById<CheckBox>(Resource.Id.einzelofen_checkbox);
            var einzelOfenEdit = view.FindViewById<EditText>(Resource.Id.einzelofen_edittext);
            var solarAnlage = view.FindViewById<CheckBox>(Resource.Id.solaranlage_checkbox);
            var solarAnlageEdit = view.FindViewById<EditText>(Resource.Id.solaranlage_flaeche_edittext);
            var sonstigesHeizsystem = view.FindViewById<CheckBox>(Resource.Id.sonstiges_heizsystem_checkbox);
            var sonstigesHeizsystemEdit = view.FindViewById<EditText>(Resource.Id.sonstiges_heizsystem_edittext);
            var flaeche = view.FindViewById<EditText>(Resource.Id.beheizte_nutzflaeche_edittext);
            var beheizbare = view.FindViewById<EditText>(Resource.Id.beheizbare_nutzflaeche_edittext);
            var betriebsstatus = view.FindViewById<RadioGroup>(Resource.Id.betriebsweise_radiogroup);
            RadioButton rbBetriebsweise0 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_0_radiobutton);
            RadioButton rbBetriebsweise1 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_1_radiobutton);
            RadioButton rbBetriebsweise2 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_2_radiobutton);
            RadioButton rbBetriebsweise3 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_3_radiobutton);
            RadioButton rbBetriebsweise4 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_4_radiobutton);
            RadioButton rbBetriebsweise5 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_5_radiobutton);
            RadioButton rbBetriebsweise6 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_6_radiobutton);
            RadioButton rbBetriebsweise7 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_7_radiobutton);
            RadioButton rbBetriebsweise8 = view.FindViewById<RadioButton>(Resource.Id.betriebsweise_8_radiobutton);
            var anmerkung = view.FindViewById<EditText>(Resource.Id.sonstige_anmerkung_edittext);

            FormatHelper.CbSetter(elektroHeizung, (o) => { feuer.B02 = o; }, feuer.B02);
            FormatHelper.CbSetter(reserveAnlage, (o) => { feuer.B03 = o; }, feuer.B03);
            FormatHelper.CbSetter(kachelOfen, (o) => { feuer.B04 = o; }, feuer.B04);
            // The checkbox gets its companion edit text as an extra view; the edit text is still
            // bound on its own next line to Frei3.
            FormatHelper.CbSetter(einzelOfen, (o) => { feuer.B05 = o; }, feuer.B05, new View[] { einzelOfenEdit });
            FormatHelper.EditTextSetter(einzelOfenEdit, (o) => { feuer.Frei3 = o; }, feuer.Frei3, detailsActivity, nameof(feuer.Frei3), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.CbSetter(solarAnlage, (o) => { feuer.B06 = o; }, feuer.B06, new View[] { solarAnlageEdit });
            FormatHelper.EditTextSetter(solarAnlageEdit, (o) => { feuer.Z05 = o; }, feuer.Z05, detailsActivity, nameof(feuer.Z05), detailsActivity.Dm.MandatoryFeuerFields);
            // The heat pump is not a plain CheckBox-to-field binding: three checkboxes share the
            // single letter code in B07, so WaermePumpe handles it separately.
            WaermePumpe(view);
            FormatHelper.CbSetter(sonstigesHeizsystem, (o) => { feuer.B08 = o; }, feuer.B08, new View[] { sonstigesHeizsystemEdit });
            FormatHelper.EditTextSetter(sonstigesHeizsystemEdit, (o) => { feuer.Frei4 = o; }, feuer.Frei4, detailsActivity, nameof(feuer.Frei4), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(flaeche, (o) => { feuer.Z06 = o; }, feuer.Z06, detailsActivity, nameof(feuer.Z06), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.EditTextSetter(beheizbare, (o) => { feuer.Z15 = o; }, feuer.Z15, detailsActivity, nameof(feuer.Z15), detailsActivity.Dm.MandatoryFeuerFields);

            // Nine buttons paired with UnitGlobals.ANLAGENSTATUS; the group id is
            // betriebsweise_radiogroup, the same id the Brenner layout uses, found here in the
            // Sonstige layout.
            RadioButton[] betriebsweiseRB = { rbBetriebsweise0, rbBetriebsweise1,rbBetriebsweise2,rbBetriebsweise3,rbBetriebsweise4,rbBetriebsweise5, rbBetriebsweise6,rbBetriebsweise7,rbBetriebsweise8 };
            FormatHelper.RadioGroupSetter(betriebsstatus, betriebsweiseRB, UnitGlobals.ANLAGENSTATUS,
                (o) => { feuer.Anlagenstatus = o; }, feuer.Anlagenstatus, nameof(feuer.Anlagenstatus), detailsActivity.Dm.MandatoryFeuerFields);

            FormatHelper.EditTextSetter(anmerkung, (o) => { feuer.Notiz = o; }, feuer.Notiz, detailsActivity, nameof(feuer.Notiz), detailsActivity.Dm.MandatoryFeuerFields);
            FormatHelper.SetNavigationChain(einzelOfenEdit, solarAnlageEdit, sonstigesHeizsystemEdit, flaeche, beheizbare, anmerkung);
        }

        /// <summary>
        /// Decodes B07 into three checkboxes: "J" is heat pump only, "H" adds Raumheizung, "W" adds
        /// Warmwasser, "B" checks all three, and anything else (also "" and "N") checks none. It
        /// then keeps B07 up to date from clicks.
        /// </summary>
        void WaermePumpe(View view)
        {
            // Replacing null with "" lets the Equals calls below run without a null check; opening
            // this page therefore writes "" into a record that held null.
            if (feuer.B07 == null)
                feuer.B07 = "";

            var chkWaermepumpe = view.FindViewById<CheckBox>(Resource.Id.waermepumpe_checkbox);
            var chkWarmwasser = view.FindViewById<CheckBox>(Resource.Id.warmwasser_checkbox);
            var chkRaumheizung = view.FindViewById<CheckBox>(Resource.Id.raumheizung_checkbox);

            if (feuer.B07.Equals("J"))
            {
                chkWaermepumpe.Checked = true;
                chkRaumheizung.Checked = false;
                chkWarmwasser.Checked = false;
            }
            else if (feuer.B07.Equals("H"))
            {
                chkWaermepumpe.Checked = true;
                chkRaumheizung.Checked = true;
                chkWarmwasser.Checked = false;
            }
            else if (feuer.B07.Equals("W"))
            {
                chkWaermepumpe.Checked = true;
                chkRaumheizung.Checked = false;
                chkWarmwasser.Checked = true;
            }
            else if (feuer.B07.Equals("B"))
            {
                chkWaermepumpe.Checked = true;
                chkRaumheizung.Checked = true;
                chkWarmwasser.Checked = true;
            }
            else
            {
                chkWaermepumpe.Checked = false;
                chkRaumheizung.Checked = false;
                chkWarmwasser.Checked = false;
            }

            // The two sub-options can only be changed while the heat pump itself is checked.
            if (chkWaermepumpe.Checked == true)
            {
                chkRaumheizung.Enabled = true;
                chkWarmwasser.Enabled = true;
            }
            else
            {
                chkRaumheizung.Enabled = false;
                chkWarmwasser.Enabled = false;
            }

            // A CheckBox toggles before its Click handler runs, so Checked is already the new
            // state. Checking it resets both sub-options and stores "J"; unchecking disables and
            // clears them and stores "N".
            chkWaermepumpe.Click += (o, e) =>
            {
                if (chkWaermepumpe.Checked == true)
                {
                    chkRaumheizung.Enabled = true;
                    chkWarmwasser.Enabled = true;
                    chkRaumheizung.Checked = false;
                    chkWarmwasser.Checked = false;
                    feuer.B07 = "J";
                }
                else
                {
                    chkRaumheizung.Enabled = false;
                    chkWarmwasser.Enabled = false;
                    chkRaumheizung.Checked = false;
                    chkWarmwasser.Checked = false;
                    feuer.B07 = "N";
                }
            };

            // Both sub-checkboxes recompute the full code from their combined state, so the stored
            // letter never depends on which box was clicked last.
            chkRaumheizung.Click += (o, e) =>
            {
                WaermePumpeFields(chkRaumheizung, chkWarmwasser);
            };
            chkWarmwasser.Click += (o, e) =>
            {
                WaermePumpeFields(chkRaumheizung, chkWarmwasser);
            };
        }

        /// <summary>
        /// Maps the two sub-checkboxes back to the same letters WaermePumpe reads: both give "B",
        /// Warmwasser only gives "W", Raumheizung only gives "H", neither gives "J". Example: from
        /// "H", a click that clears Raumheizung yields "J", which still shows the heat pump checked
        /// when the page reopens.
        /// </summary>
        private void WaermePumpeFields(CheckBox chkRaumheizung, CheckBox chkWarmwasser)
        {
            if (chkRaumheizung.Checked == true && chkWarmwasser.Checked == true)
                feuer.B07 = "B";
            else if (chkRaumheizung.Checked == false && chkWarmwasser.Checked == true)
                feuer.B07 = "W";
            else if (chkRaumheizung.Checked == true && chkWarmwasser.Checked == false)
                feuer.B07 = "H";
            else if (chkRaumheizung.Checked == false && chkWarmwasser.Checked == false)
                feuer.B07 = "J";
        }

        /// <summary>
        /// Binds the contacts page: installer, change-by and operator spinners from address-book
        /// lists, plus installation and change dates held as strings in Frei5 and Frei7.
        /// </summary>
        void LoadKontaktFields(View view)
        {
            var installationsfirma = view.FindViewById<Spinner>(Resource.Id.installation_der_anlage_spinner);
            var tvInstallDatum = view.FindViewById<TextView>(Resource.Id.installationsdatum_select_textview);
            var betreiber = view.FindViewById<Spinner>(Resource.Id.betreiber_spinner);
            var aenderungDurch = view.FindViewById<Spinner>(Resource.Id.aenderungen_durch_spinner);
            var tvAenderungsdatum = view.FindViewById<TextView>(Resource.Id.aenderungsdatum_select_textview);

            // The list from KontaktNachVerwendung with argument 4 backs two spinners, installer
            // and change-by, each through its own adapter instance.
            IList<EVwAdrbuch> installationList = detailsActivity.Dm.KontaktNachVerwendung(4);
            AdpAdressbuch adpInstallateur = new AdpAdressbuch(new AdapterHostInfo(detailsActivity), installationList, true);
            installationsfirma.Adapter = adpInstallateur;
            FormatHelper.AdapterSetter(installationsfirma, adpInstallateur, (o) => { feuer.Installationsfirma = o; }, feuer.Installationsfirma);

            // TryParse uses the current culture; a null, empty or unparsable Frei5 gives a null
            // date rather than an exception. The setter stores o.ToString(), again
            // culture-formatted, so the value round-trips only under a consistent culture.
            DateTime? datum = null;
            if (DateTime.TryParse(feuer.Frei5, out DateTime d))
                datum = d;
            FormatHelper.TvDateSetter(tvInstallDatum, (o) => { feuer.Frei5 = o.ToString(); }, datum, detailsActivity);
            // The picker opens at today's date; its callback writes the chosen day as dd.MM.yyyy
            // into the TextView text.
            tvInstallDatum.Click += delegate
            {
                DialogFragment datePickerFragment = DatePickerFragment.NewInstance(DateTime.Today,
            (time) =>
            {
                tvInstallDatum.Text = time.ToString("dd.MM.yyyy");
            });
                datePickerFragment.Show(FragmentManager, DatePickerFragment.TagStr);
            };

            // A second adapter over the same list, so the two spinners keep separate selection
            // state.
            AdpAdressbuch adpInstaller = new AdpAdressbuch(new AdapterHostInfo(detailsActivity), installationList, true);
            aenderungDurch.Adapter = adpInstaller;
            // The change-by selection goes into Aenderungid.
            FormatHelper.AdapterSetter(aenderungDurch, adpInstaller, (o) => { feuer.Aenderungid = o; }, feuer.Aenderungid);

            // Frei7 is read with the same parse rule as Frei5: anything TryParse rejects shows as
            // no date.
            DateTime? datum2 = null;
            if (DateTime.TryParse(feuer.Frei7, out DateTime e))
                datum2 = e;
            FormatHelper.TvDateSetter(tvAenderungsdatum, (o) => { feuer.Frei7 = o.ToString(); }, datum2, detailsActivity);
            // Both the whole change-date row and its TextView open the same picker, so tapping
            // either one works.
            view.FindViewById<LinearLayout>(Resource.Id.aenderungsdatum).Click += delegate
            {
                DialogFragment datePickerFragment = DatePickerFragment.NewInstance(DateTime.Today,
            (time) =>
            {
                tvAenderungsdatum.Text = time.ToString("dd.MM.yyyy");
            });
                datePickerFragment.Show(FragmentManager, DatePickerFragment.TagStr);
            };
            tvAenderungsdatum.Click += delegate
            {
                DialogFragment datePickerFragment = DatePickerFragment.NewInstance(DateTime.Today,
            (time) =>
            {
                tvAenderungsdatum.Text = time.ToString("dd.MM.yyyy");
            });
                datePickerFragment.Show(FragmentManager, DatePickerFragment.TagStr);
            };

            // Operator entries come from the Parteien collection converted by CastToAdressbuch, so
            // the same address-book adapter type can show them; the choice goes into Parteiid.
            AdpAdressbuch adpControl = new AdpAdressbuch(new AdapterHostInfo(detailsActivity), FormatHelper.CastToAdressbuch(detailsActivity.Ctrl.Dm.DmObjekt.DtPartei.Parteien), true);
            betreiber.Adapter = adpControl;
            FormatHelper.AdapterSetter(betreiber, adpControl, (o) => { feuer.Parteiid = o; }, feuer.Parteiid);
        }

        /// <summary>
        /// Builds the measurement list: position 0 is always the add item, followed by one edit
        /// item for each RecordMessung of feuer.
        /// </summary>
        void LoadMessungen(View view)
        {
            var messunglist = view.FindViewById<ListView>(Resource.Id.messunglist);

            var messungen = new List<ListMessungItem>()
            {
                new ListMessungItem(Resource.Drawable.add_messung)
            };

            AdpMessung adapter;

            try
            {
                // CheckRecord runs on feuer before Messungen is read; an exception from it or from
                // the loop leaves the list without an adapter, and the catch logs it.
                detailsActivity.Ctrl.Dm.DmObjekt.DtAnlage.CheckRecord(feuer);
                // ToList enumerates a copy, so the loop walks a fixed snapshot of the
                // measurements.
                foreach (RecordMessung m in feuer.Messungen.ToList())
                {
                    messungen.Add(new ListMessungItem(m, Resource.Drawable.edit_messung));
                }

                // Adapter positions equal indexes in messungen, which is why position 0 in the
                // click handler means the add item.
                adapter = new AdpMessung(detailsActivity, Resource.Layout.AdpMessung, messungen);
                messunglist.Adapter = adapter;
                messunglist.ChoiceMode = ChoiceMode.Single;
                messunglist.ItemClick += (o, e) =>
                {
                    // A new dictionary is built on every click, so the later Add of "Neu" never
                    // meets an existing key, which Dictionary.Add would reject with an exception.
                    var param = new Dictionary<string, int>
                {
                    { "tablet", detailsActivity.IsTablet?1:0 },
                };
                    // Position 0 is the add item; every other position is an existing measurement.
                    if (e.Position == 0)
                    {
                        // Neue Messung
                        if (detailsActivity.Dm.CheckMandatoryFields(0))
                            SaveAndOpenMessung(param);
                    }
                    else
                    {
                        // The chosen item's Rm becomes the current Messung on Dm before the edit
                        // action runs, with "Neu" set to 0 to mark an existing measurement.
                        var ri = adapter.GetItem(e.Position);
                        detailsActivity.Dm.Messung = ri.Rm;
                        param.Add("Neu", 0);
                        // GetViewId is read from the host cast to ActivityBase and passed to
                        // HandleAction along with the FeuerEditMessung action.
                        detailsActivity.Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerActions.FeuerEditMessung, param);
                    }
                };
            }
            catch (Exception ex)
            {
                BraneRa.SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// Saves feuer, calls CreateEmission, adds "Neu" = 1 and dispatches FeuerEditMessung, in
        /// that order. param must be a Dictionary&lt;string, int&gt; with no "Neu" key yet: any
        /// other type makes the cast throw, and an existing key makes Add throw. Nothing in this
        /// method catches either exception.
        /// </summary>
        public void SaveAndOpenMessung(object param)
        {
            detailsActivity.Ctrl.Dm.DmObjekt.DtAnlage.SaveRecord(feuer);
            detailsActivity.Ctrl.Dm.DmObjekt.DtAnlage.CreateEmission();
            ((Dictionary<string, int>)param).Add("Neu", 1);
            detailsActivity.Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerActions.FeuerEditMessung, param);
        }
    }
}
