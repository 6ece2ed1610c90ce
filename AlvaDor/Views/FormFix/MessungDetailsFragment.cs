/*
 * Builds one of four detail tabs for a measurement record inside an ActTabViewMessung activity,
 * and picks the layout from an integer stored in the fragment arguments. OnCreateView casts the
 * host activity into messAct. Every loader then uses it to reach the record through
 * messAct.Dm.Messung, the MandatoryMessungFields list and the fragment manager. Each loader finds
 * its widgets and binds them through FormatHelper setters whose lambdas write edits back into the
 * record, so that record is state shared by all tabs. The emission tab may also probe the first
 * measuring device's interfaces and show its dialog, and it keeps the CO unit choice and the two
 * CO fields in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AlvaDor.Views.Adapter;
using ValreVio;
using QuaneNo.Records.Anlage.CalcHandler;
using QuaneNo.Records.Anlage.EntityEnhanced;
using AndroidX.AppCompat.App;
using BraneRa;
using MeldaVex.PlattformExtensions;
using BriteDor;
using MeldaVex.DBLoader;
using WNGlobals;

namespace AlvaDor.Views.FormFix
{
    /// <summary>
    /// Must be hosted by an ActTabViewMessung. With any other activity the cast in OnCreateView
    /// throws, the error is logged, and the fragment is left without a view.
    /// </summary>
    internal class MessungDetailsFragment : Fragment
    {
        #region Felder
        /// <summary>
        /// Unit suffix shown next to CO values in this fragment instance. setWert switches it
        /// between "ppm" and "mg/m³", and LoadBerechnetFields can also set "mg/kWh". A unit code
        /// other than 0 or 1 in setWert leaves the previous text in place.
        /// </summary>
        private string einheit = "ppm";
        /// <summary>
        /// Assigned only in OnCreateView. The Messung property and every loader dereference it, so
        /// none of them may run before OnCreateView has set it.
        /// </summary>
        ActTabViewMessung messAct;
        #endregion

        #region Properties
        /// <summary>
        /// Übergibt die Messungsdaten
        /// </summary>
        private RecordMessung Messung { get { return messAct.Dm.Messung; } }
        /// <summary>
        /// Reads the tab index written by NewInstance. If there is no Arguments bundle the result
        /// is null, which matches none of the comparisons in OnCreateView and so selects the
        /// visual-details layout.
        /// </summary>
        public int? ItemId => Arguments?.GetInt("MessdatenTab", 0);
        #endregion

        #region Methoden
        /// <summary>
        /// Index 0 gives the Prüfung tab, 1 the emission tab, 2 the calculated values, and any
        /// other value the visual checks.
        /// </summary>
        public static MessungDetailsFragment NewInstance(int messdatenTab)
        {
            var fragment = new MessungDetailsFragment
            {
                Arguments = new Bundle()
            };
            // The index is kept in the Arguments bundle rather than in a field because Android
            // restores fragment arguments when it recreates a fragment, so the same tab is
            // rebuilt.
            fragment.Arguments.PutInt("MessdatenTab", messdatenTab);
            return fragment;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With no parent container no view is inflated, and messAct stays unassigned.
            if (container == null)
                return null;
            try
            {
                View view = null;
                // For a different host type this throws InvalidCastException; the catch below logs
                // it and the method returns null.
                messAct = (ActTabViewMessung)Activity;
                // Every branch writes the action bar title, so a missing SupportActionBar ends
                // creation early without a view.
                if (messAct?.SupportActionBar == null)
                    return null;

                // ItemId is an int?, so each comparison is false for null. For example, ItemId 3
                // or null falls through to the last branch.
                if (ItemId == 0)
                {
                    view = inflater.Inflate(Resource.Layout.MessungPruefung, container, false);
                    LoadPruefungFields(view);
                    messAct.SupportActionBar.Title = "Prüfung Details";
                    messAct.Title = "Prüfung Details";
                    // ViewReady is set only after the loader has finished without throwing. An
                    // exception inside a loader skips this line.
                    messAct.ViewReady = true;
                }
                else if (ItemId == 1)
                {
                    view = inflater.Inflate(Resource.Layout.MessungEmission, container, false);
                    LoadEmissionFields(view);
                    messAct.SupportActionBar.Title = "Emission Details";
                    messAct.Title = "Emission Details";
                    messAct.ViewReady = true;
                    // When ShowQDialog is false, this creation only sets the flag and shows
                    // nothing. A later creation of the emission tab then opens the device dialog.
                    if (messAct.ShowQDialog)
                    {
                        ShowMessgeraeteDialog();
                    }
                    else
                    {
                        messAct.ShowQDialog = true;
                    }
                }
                else if (ItemId == 2)
                {
                    view = inflater.Inflate(Resource.Layout.MessungBerechnet, container, false);
                    LoadBerechnetFields(view);
                    messAct.SupportActionBar.Title = "Berechnete Werte";
                    messAct.Title = "Berechnete Werte";
                    messAct.ViewReady = true;
                }
                else
                {
                    view = inflater.Inflate(Resource.Layout.MessungVisuell, container, false);
                    LoadVisuelleFields(view);
                    messAct.SupportActionBar.Title = "Visuelle Details";
                    messAct.Title = "Visuelle Details";
                    messAct.ViewReady = true;
                }


                return view;
            }
            catch (Exception ex)
            {
                // Any exception from inflating or loading is recorded with the shared
                // ErrorCollector instead of propagating, and the method returns null as the view.
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
            return null;
        }
        /// <summary>
        /// Zeigt das Dialogfernster zum Messgerät an
        /// </summary>
        private void ShowMessgeraeteDialog()
        {
            // If the record has no first device, nothing is probed and messAct.MgAh keeps its
            // current value.
            if (Messung.Messgeraet1 != null)
            {
                //wenn CheckMessgeraet nicht gleich false ist dann ist die Verbindung korrekt und man kann die Messwerte abfagen
                IList<int> schnittstellenList = messAct.Dm.GetMessgeraetSchnittstelle(Messung.Messgeraet1);
                // Interfaces are tried in list order. The first helper whose CheckMessgeraet
                // returns true is stored and ends the loop. Each unknown code or failed check
                // clears messAct.MgAh, so it ends as null when all fail. With an empty list the
                // loop body never runs and MgAh keeps its earlier value.
                foreach (int item in schnittstellenList)
                {
                    MessgeraeteAppHelper mgAh = GetHelper(item);
                    if (mgAh == null || !mgAh.CheckMessgeraet())
                    {
                        messAct.MgAh = null;
                        continue;
                    }
                    else
                    {
                        messAct.MgAh = mgAh;
                        break;
                    }
                }
                // The null-conditional calls make the case with no working helper a silent no-op.
                messAct?.MgAh?.ShowMessgeraeteDialog();

            }
        }
        /// <summary>
        /// Maps an interface code to its helper, each constructed with the host activity. Codes
        /// outside 1 to 8, such as 0 or 9, give null, which ShowMessgeraeteDialog treats like a
        /// failed connection check.
        /// </summary>
        private MessgeraeteAppHelper GetHelper(int messgeraet)
        {
            MessgeraeteAppHelper mgAh = null;
            if (messgeraet == 1)
                mgAh = new Mru4UMessgeraeteAppHelper(messAct);
            else if (messgeraet == 4)
                mgAh = new EuroSoftMessgeraeteAppHelper(messAct);
            else if (messgeraet == 5)
                mgAh = new WoehlerMessgeraeteAppHelper(messAct);
            else if (messgeraet == 6)
                mgAh = new Woehler450MessgeraeteAppHelper(messAct);
            else if (messgeraet == 3)
                mgAh = new TestoMessgeraeteAppHelper(messAct);
            else if (messgeraet == 2)
                mgAh = new Testo330IMessgeraeteAppHelper(messAct);
            else if (messgeraet == 7)
                mgAh = new Testo300MessgeraeteAppHelper(messAct);
            else if (messgeraet == 8)
                mgAh = new EcomMessgeraeteAppHelper(messAct);
            return mgAh;
        }
        /// <summary>
        /// Fills the inspection tab from the measurement and from the Kessel record returned by
        /// GetEditRecord. Edits are written back through setter lambdas; the favourite checkbox
        /// writes to that Kessel record, not to the measurement.
        /// </summary>
        private void LoadPruefungFields(View view)
        {
            RecordKessel feuer = messAct.Dm.GetEditRecord();
            var tvPruefdatum = view.FindViewById<TextView>(Resource.Id.pruefungsdatum_select_textview);
            var spinnerMess1 = view.FindViewById<Spinner>(Resource.Id.messgeraet1_spinner);
            var spinnerMess2 = view.FindViewById<Spinner>(Resource.Id.messgeraet2_spinner);
            var spinnerPruefer = view.FindViewById<Spinner>(Resource.Id.pruefernr_spinner);
            var spinnerAnlass = view.FindViewById<Spinner>(Resource.Id.anlass_spinner);
            var etKesselHersteller = view.FindViewById<TextView>(Resource.Id.messung_hersteller_textview_val);
            var etKesselTyp = view.FindViewById<TextView>(Resource.Id.messung_type_textview_val);
            var etKesselBaujahr = view.FindViewById<TextView>(Resource.Id.messung_baujahr_textview_val);
            var etKesselLeistungVon = view.FindViewById<TextView>(Resource.Id.messung_nennwaerme_leistung_von_textview_val);
            var etKesselLeistungBis = view.FindViewById<TextView>(Resource.Id.messung_nennwaerme_leistung_bis_textview_val);
            var cbFav = view.FindViewById<CheckBox>(Resource.Id.fav_checkbox);

            // The picker callback below writes only to the text view. The record's Datum is
            // reached through the setter lambda passed here.
            FormatHelper.TvMandDateSetter(tvPruefdatum, s => Messung.Datum = s, Messung.Datum, messAct);

            if (tvPruefdatum != null)
            {
                tvPruefdatum.Click += (a, c) =>
                {
                    // open date picker activity
                    var frag = DatePickerFragment.NewInstance(DateTime.Today, delegate (DateTime time)
                    {
                        // The picker always opens at today's date, not at the date already shown.
                        // The chosen date is written as a two-digit day, two-digit month and
                        // four-digit year, separated by dots.
                        tvPruefdatum.Text = time.ToString("dd.MM.yyyy");
                    });
                    // Shown through the host activity's fragment manager under
                    // DatePickerFragment.TagStr.
                    frag.Show(messAct.SupportFragmentManager, DatePickerFragment.TagStr);
                };
            }

            //Prüfer
            var dmPruefer = new AdpAdressbuch(new AdapterHostInfo(messAct, 0), messAct.Dm.KontaktNachTyp("Prüfer"));
            spinnerPruefer.Adapter = dmPruefer;
            // AdapterSetter receives two setter/value pairs here, so a selection writes both
            // Pruefer and AdrPruefer on the measurement.
            FormatHelper.AdapterSetter(spinnerPruefer, dmPruefer, s => Messung.Pruefer = s, Messung.Pruefer, s => Messung.AdrPruefer = s, Messung.AdrPruefer);
            //Anlass
            var dmAnlass = new AdpSpinnerEingabe(new AdapterHostInfo(messAct, 0), messAct.Dm.EingabeNachTyp(5), true);
            spinnerAnlass.Adapter = dmAnlass;
            FormatHelper.AdapterSetter(spinnerAnlass, dmAnlass, s => Messung.Anlass = s, Messung.Anlass, false);
            FormatHelper.CbSetter(cbFav, s => feuer.Fav = s, feuer.Fav);


            // Each boiler value is copied only when it is present, so a null field leaves the
            // layout's default text. Numeric values are turned into text with ToString under the
            // current culture.
            if (feuer.Kesselhersteller != null)
                etKesselHersteller.Text = feuer.Kesselhersteller;
            if (feuer.W_type != null)
                etKesselTyp.Text = feuer.W_type;
            if (feuer.W_baujahr != null)
                etKesselBaujahr.Text = feuer.W_baujahr.ToString();
            if (feuer.Nennleistung_min != null)
                etKesselLeistungVon.Text = feuer.Nennleistung_min.ToString();
            if (feuer.Nennleistung_max != null)
                etKesselLeistungBis.Text = feuer.Nennleistung_max.ToString();

            // Each device spinner gets its own copy of the list through ToList. The second adapter
            // gets an extra true flag. The spinners write Messgeraet1 and Messgeraet2, and
            // ShowMessgeraeteDialog reads Messgeraet1.
            var dmMess1 = new AdpMessgeraet(new AdapterHostInfo(messAct, 0), messAct.Dm.Messgeraete.ToList());
            spinnerMess1.Adapter = dmMess1;
            FormatHelper.AdapterSetter(spinnerMess1, dmMess1, s => Messung.Messgeraet1 = s, Messung.Messgeraet1);
            var dmMess2 = new AdpMessgeraet(new AdapterHostInfo(messAct, 0), messAct.Dm.Messgeraete.ToList(), true);
            spinnerMess2.Adapter = dmMess2;
            FormatHelper.AdapterSetter(spinnerMess2, dmMess2, s => Messung.Messgeraet2 = s, Messung.Messgeraet2);
        }
        /// <summary>
        /// Binds the emission inputs, shows or hides the Russ fields by fuel type, and wires the CO
        /// unit switch and the two linked CO fields.
        /// </summary>
        private void LoadEmissionFields(View view)
        {
            var etAbgastemp = view.FindViewById<EditText>(Resource.Id.abgastemperatur_edittext);
            var etVerbhttemp = view.FindViewById<EditText>(Resource.Id.verbrennungslufttemp_edittext);
            var etKesselTemp = view.FindViewById<EditText>(Resource.Id.kesseltemperatur_edittext);
            var etForderDruck = view.FindViewById<EditText>(Resource.Id.foerderdruck_fang_edittext);
            var etCo2Gehalt = view.FindViewById<EditText>(Resource.Id.cozwei_gehalt_edittext);
            var etO2Gehalt = view.FindViewById<EditText>(Resource.Id.ozwei_gehalt_edittext);
            var etCoGehalt = view.FindViewById<EditText>(Resource.Id.co_edittext);
            var etCoBezugmg = view.FindViewById<EditText>(Resource.Id.coBezugmg);
            var etVerlust = view.FindViewById<EditText>(Resource.Id.verlust_edittext);
            var etSauerstoffBezug = view.FindViewById<EditText>(Resource.Id.ozwei_bezug_edittext);
            var etRusszahl1 = view.FindViewById<EditText>(Resource.Id.russzahl1_edittext);
            var etRusszahl2 = view.FindViewById<EditText>(Resource.Id.russzahl2_edittext);
            var etRusszahl3 = view.FindViewById<EditText>(Resource.Id.russzahl3_edittext);
            var etRusszahlSchnitt = view.FindViewById<EditText>(Resource.Id.russzahl4_edittext);
            var cbOelfrei = view.FindViewById<CheckBox>(Resource.Id.oelfrei_checkbox);
            var tvOelfrei = view.FindViewById<TextView>(Resource.Id.oelfrei_textview);
            var tvRusszahl = view.FindViewById<TextView>(Resource.Id.russzahl_textview);

            // Registered before the setters below run. When focus leaves any of these five fields,
            // DoOnFocusChanged refreshes the CO displays from the record.
            etCo2Gehalt.FocusChange += DoOnFocusChanged;
            etO2Gehalt.FocusChange += DoOnFocusChanged;
            etSauerstoffBezug.FocusChange += DoOnFocusChanged;
            etCoGehalt.FocusChange += DoOnFocusChanged;
            etCoBezugmg.FocusChange += DoOnFocusChanged;

            // Ölfrei Felder unsichtbar schalten, wenn Brennstoff nicht Öl ist
            if (Messung.Kessel?.Brennstoffart != "Ö")
            {
                // A null Kessel or Brennstoffart also counts as not "Ö". The fields are hidden
                // with Invisible, so they keep their layout space; the visual tab uses Gone
                // instead.
                cbOelfrei.Visibility = ViewStates.Invisible;
                etRusszahl1.Visibility = ViewStates.Invisible;
                etRusszahl2.Visibility = ViewStates.Invisible;
                etRusszahl3.Visibility = ViewStates.Invisible;
                etRusszahlSchnitt.Visibility = ViewStates.Invisible;
                tvOelfrei.Visibility = ViewStates.Invisible;
                tvRusszahl.Visibility = ViewStates.Invisible;
                // Takes Em_russzahl out of the mandatory list, so a hidden field is not listed as
                // mandatory.
                SetIsMandatory(false);
            }
            else
            {
                cbOelfrei.Visibility = ViewStates.Visible;
                etRusszahl1.Visibility = ViewStates.Visible;
                etRusszahl2.Visibility = ViewStates.Visible;
                etRusszahl3.Visibility = ViewStates.Visible;
                etRusszahlSchnitt.Visibility = ViewStates.Visible;
                tvOelfrei.Visibility = ViewStates.Visible;
                tvRusszahl.Visibility = ViewStates.Visible;
                SetIsMandatory(true);
            }
            // Removes the first "Em_russzahl" entry when the field is not mandatory, appends one
            // when it is mandatory and absent, and otherwise leaves the list alone, so repeated
            // loads add no duplicates. As a local function it can be called above its declaration.
            void SetIsMandatory(bool isMandatory)
            {
                var idx1 = messAct.Dm.MandatoryMessungFields.IndexOf("Em_russzahl");
                if (idx1 >= 0 && !isMandatory)
                {
                    messAct.Dm.MandatoryMessungFields.RemoveAt(idx1);
                    return;
                }

                if (idx1 < 0 && isMandatory)
                {
                    messAct.Dm.MandatoryMessungFields.Add("Em_russzahl");
                    return;
                }
            }

            var rgEinheit = view.FindViewById<RadioGroup>(Resource.Id.rgEinheit);
            var rbppm = view.FindViewById<RadioButton>(Resource.Id.rbppm);
            var rbmg = view.FindViewById<RadioButton>(Resource.Id.rbmg);
            var cotextview = view.FindViewById<TextView>(Resource.Id.co_textview);

            //einheiten beim start schreiben
            void setWert(short? einh, RadioGroup radioGroup, TextView textView, EditText edit)
            {
                try
                {
                    // The chosen code is written into the record first, so a radio click also
                    // stores the unit. The initial call passes Messung.Einheit and so writes the
                    // same value back.
                    Messung.Einheit = einh;
                    int? einheit;
                    if (Messung.Einheit == null)
                        einheit = null;
                    else
                        einheit = Messung.Einheit;
                    // Only codes 0 and 1 change the radio selection and the suffix. For null, or
                    // for 2, neither branch runs and the previous suffix stays.
                    int ppm = 0; int mg = 1;
                    if (einheit == ppm)
                    {
                        radioGroup.Check(Resource.Id.rbppm);
                        this.einheit = "ppm";
                    }
                    else if (einheit == mg)
                    {
                        radioGroup.Check(Resource.Id.rbmg);
                        this.einheit = "mg/m³";
                    }
                    // The CO input's hint shows the unit currently selected.
                    if (edit != null)
                        edit.Hint = this.einheit;
                    if (textView != null)
                    {
                        string text = textView.Text;
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Swapping through a placeholder lets the label change from whichever
                            // unit it holds. For example, with suffix "mg/m³", "CO (ppm)" becomes
                            // "CO (XXX)" and then "CO (mg/m³)".
                            text = text.Replace("ppm", "XXX");
                            text = text.Replace("mg/m³", "XXX");
                            text = text.Replace("XXX", this.einheit);
                            textView.Text = text;
                        }
                    }
                    // Rebinds the CO field with Em_co passed through EinheitenUmrechner after
                    // Einheit has been updated, so the shown value follows the newly chosen unit.
                    // SetCo receives what the user types.
                    FormatHelper.EditTextSetter(etCoGehalt, s => Messung.SetCo(s), Messung.EinheitenUmrechner(Messung.Em_co), messAct, "Em_co", messAct.Dm.MandatoryMessungFields);
                }
                catch (Exception e)
                {
                    // The error is logged and swallowed, so a failing radio click does not
                    // propagate out of the handler.
                    SingletonProvider<ErrorCollector>.Instance.Add(e);
                }
            }

            // The first pass uses the stored unit. The radio clicks below pass the fixed codes 0
            // and 1.
            setWert(Messung.Einheit, rgEinheit, cotextview, etCoGehalt);
            rbppm.Click += (o, e) => { setWert(0, rgEinheit, cotextview, etCoGehalt); };
            rbmg.Click += (o, e) => { setWert(1, rgEinheit, cotextview, etCoGehalt); };
            FormatHelper.EditTextSetter(etCoGehalt, s => Messung.SetCo(s), Messung.EinheitenUmrechner(Messung.Em_co), messAct, "Em_co", messAct.Dm.MandatoryMessungFields);

            // Each setter gets the record field name that MandatoryMessungFields uses. The Russ
            // fields bind as short?, the other numeric fields as float?.
            FormatHelper.EditTextSetter<float?>(etAbgastemp, s => Messung.Em_abgastemp = s, Messung.Em_abgastemp, messAct, "Em_abgastemp", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etVerbhttemp, s => Messung.Em_heizraumtemp = s, Messung.Em_heizraumtemp, messAct, "Em_heizraumtemp", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etKesselTemp, s => Messung.Em_h2otemp = s, Messung.Em_h2otemp, messAct, "Em_h2otemp", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etForderDruck, s => Messung.Em_druck = s, Messung.Em_druck, messAct, "Em_druck", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etCo2Gehalt, s => Messung.Em_co2 = s, Messung.Em_co2, messAct, "Em_co2", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etO2Gehalt, s => Messung.Em_o2 = s, Messung.Em_o2, messAct, "Em_o2", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etVerlust, s => Messung.Verlust = s, Messung.Verlust, messAct, "Verlust", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<float?>(etSauerstoffBezug, s => Messung.O2_bezug = s, Messung.O2_bezug, messAct, "O2_bezug", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<short?>(etRusszahl1, s => Messung.Russ1 = s, Messung.Russ1, messAct, "Russ1", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<short?>(etRusszahl2, s => Messung.Russ2 = s, Messung.Russ2, messAct, "Russ2", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<short?>(etRusszahl3, s => Messung.Russ3 = s, Messung.Russ3, messAct, "Russ3", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter<short?>(etRusszahlSchnitt, s => Messung.Em_russzahl = s, Messung.Em_russzahl, messAct, "Em_russzahl", messAct.Dm.MandatoryMessungFields);

            if (Messung.Kessel?.Brennstoffart != "Ö")
            {
                // The focus order leaves out the Russ fields when they are hidden and appends them
                // for "Ö", matching the visibility set above.
                FormatHelper.SetNavigationChain(etAbgastemp, etVerbhttemp, etKesselTemp, etForderDruck, etCo2Gehalt, etO2Gehalt, etCoGehalt, etCoBezugmg, etSauerstoffBezug, etVerlust);
            }
            else
            {
                FormatHelper.SetNavigationChain(etAbgastemp, etVerbhttemp, etKesselTemp, etForderDruck, etCo2Gehalt, etO2Gehalt, etCoGehalt, etCoBezugmg, etSauerstoffBezug, etVerlust, etRusszahl1, etRusszahl2, etRusszahl3, etRusszahlSchnitt);
            }
            FormatHelper.CbSetter(cbOelfrei, s => Messung.Oelfreiheit = s, Messung.Oelfreiheit);
            // COBezMg is stored on Messung.CalcValue rather than on the record itself, and
            // DoOnFocusChanged reads it back from there.
            FormatHelper.EditTextSetter(etCoBezugmg, s => Messung.CalcValue.COBezMg = s, Messung.CalcValue.COBezMg, messAct, "COBezMg", messAct.Dm.MandatoryMessungFields);

            void DoOnFocusChanged(object sender, View.FocusChangeEventArgs e)
            {
                // Acts only when a field loses focus. The field just left keeps its own text, so
                // the user's entry is not rewritten; the other CO field is refreshed from the
                // record. The format "######" rounds to a whole number and prints nothing for
                // zero: 12.6 gives "13" and 0 gives an empty field. A null value clears the text.
                if (e.HasFocus)
                    return;
                if (sender != etCoBezugmg)
                    etCoBezugmg.Text = Messung.CalcValue.COBezMg?.ToString("######");
                if (sender != etCoGehalt)
                    etCoGehalt.Text = Messung.EinheitenUmrechner(Messung.Em_co)?.ToString("######");
            }
        }
        /// <summary>
        /// Shows values derived by Messung.CalcValue together with the boiler's limits. Nothing
        /// here writes back to the record; only the einheit field changes.
        /// </summary>
        private void LoadBerechnetFields(View view)
        {
            // Unit code 1 gives mg/m³, 2 gives mg/kWh, and anything else, including null and 0,
            // gives ppm. The suffix is set even when the method then returns early.
            if (Messung.Einheit == 1)
                einheit = "mg/m³";
            else if (Messung.Einheit == 2)
                einheit = "mg/kWh";
            else
                einheit = "ppm";
            // Without calculated values, every field keeps its layout default text.
            if (Messung.CalcValue == null)
                return;
            var etnDiffValTextView = view.FindViewById<TextView>(Resource.Id.temp_diff_value_textview);
            var heizwertValTextView = view.FindViewById<TextView>(Resource.Id.heizwert_info_value_textview);
            var co2maxValTextView = view.FindViewById<TextView>(Resource.Id.co2max_value_textview);
            var coInfoValTextView = view.FindViewById<TextView>(Resource.Id.co_info_value_textview);
            var grenzValTextView = view.FindViewById<TextView>(Resource.Id.grenzwert_co_value_textview);
            var verlustGrenzwert = view.FindViewById<TextView>(Resource.Id.grenzwert_verlust_value_textview);
            var verlustBerechnet = view.FindViewById<TextView>(Resource.Id.verlust_berechnet_value_textview);
            var defBezugsSauerstoffValTextView = view.FindViewById<TextView>(Resource.Id.def_bezugssauerstoff_value_textview);

            // "{0:0.#}" keeps at most one decimal: 12.34 becomes "12.3 K" and 12.0 becomes "12 K".
            etnDiffValTextView.Text = string.Format("{0:0.#}", Messung.CalcValue.Temperaturdifferenz) + " K";
            heizwertValTextView.Text = Messung.Kessel.GrenzValue.Heizwert;
            co2maxValTextView.Text = Messung.CalcValue.Co2Max.ToString() + "%";
            // O2_bezug is truncated to int before CoBezug, so 10.7 becomes 10. The result is
            // converted to float and passed through EinheitenUmrechner before the unit suffix is
            // appended. Without O2_bezug the field keeps its layout text.
            if (Messung.O2_bezug != null)
                coInfoValTextView.Text = Messung.EinheitenUmrechner(Convert.ToSingle(Messung.CalcValue.CoBezug((int)Messung.O2_bezug.Value))).ToString() + " " + einheit;
            // The limit row is filled only when CoMg is set. The number shown is GrenzValue.Co
            // passed through EinheitenUmrechner.
            if (Messung.Kessel.GrenzValue.CoMg != null)
                grenzValTextView.Text = Messung.EinheitenUmrechner(Messung.Kessel.GrenzValue.Co).ToString() + " " + einheit;
            // "{0:0.##}" allows two decimals, so 7.456 shows as "7.46%".
            verlustGrenzwert.Text = string.Format("{0:0.##}", Messung.Kessel.GrenzValue.Verlust) + "%";
            verlustBerechnet.Text = string.Format("{0:0.##}", Messung.CalcValue.Verlust) + "%";
            defBezugsSauerstoffValTextView.Text = Messung.Kessel.GrenzValue.O2Bezug.ToString() + "%";
        }
        /// <summary>
        /// Binds the visual-check answers. Two-button groups use BOOLJN, and three-button groups
        /// with an extra undefiniert button use BOOLX. Each setter gets its field name for the
        /// mandatory list.
        /// </summary>
        private void LoadVisuelleFields(View view)
        {
            var rgLuftzufuhrAusreichend = view.FindViewById<RadioGroup>(Resource.Id.luftzufuhr_ausreichend_radiogroup);
            var rbLuftzufuhrAusreichend_ja = view.FindViewById<RadioButton>(Resource.Id.luftzufuhr_ausreichend_ja_radiobutton);
            var rbLuftzufuhrAusreichend_nein = view.FindViewById<RadioButton>(Resource.Id.luftzufuhr_ausreichend_nein_radiobutton);
            var ZugeBrennstoffRG = view.FindViewById<RadioGroup>(Resource.Id.zul_brennstoff_radiogroup);
            var ZugeBrennstoffJa = view.FindViewById<RadioButton>(Resource.Id.zul_brennstoff_ja_radiobutton);
            var ZugeBrennstoffNein = view.FindViewById<RadioButton>(Resource.Id.zul_brennstoff_nein_radiobutton);
            var rbOkVerbindungsstueck = view.FindViewById<RadioGroup>(Resource.Id.verbindungsstueck_ok_radiogroup);
            var rbOkVerbindungsstueck_ja = view.FindViewById<RadioButton>(Resource.Id.verbindungsstueck_ok_ja_radiobutton);
            var rbOkVerbindungsstueck_nein = view.FindViewById<RadioButton>(Resource.Id.verbindungsstueck_ok_nein_radiobutton);
            var zugreglerRG = view.FindViewById<RadioGroup>(Resource.Id.zugregler_radiogroup);
            var zugreglerJa = view.FindViewById<RadioButton>(Resource.Id.zugregler_ja_radiobutton);
            var zugreglerNein = view.FindViewById<RadioButton>(Resource.Id.zugregler_nein_radiobutton);
            var zugreglerUnd = view.FindViewById<RadioButton>(Resource.Id.zugregler_undefiniert_radiobutton);
            var rostRG = view.FindViewById<RadioGroup>(Resource.Id.rost_radiogroup);
            var rostJa = view.FindViewById<RadioButton>(Resource.Id.rost_ja_radiobutton);
            var rostNein = view.FindViewById<RadioButton>(Resource.Id.rost_nein_radiobutton);
            var lagerungRG = view.FindViewById<RadioGroup>(Resource.Id.lagerung_radiogroup);
            var lagerungJa = view.FindViewById<RadioButton>(Resource.Id.lagerung_ja_radiobutton);
            var lagerungNein = view.FindViewById<RadioButton>(Resource.Id.lagerung_nein_radiobutton);
            var abgasklappeRG = view.FindViewById<RadioGroup>(Resource.Id.abgasklappe_ok_radiogroup);
            var abgasklappeJa = view.FindViewById<RadioButton>(Resource.Id.abgasklappe_ok_ja_radiobutton);
            var abgasklappeNein = view.FindViewById<RadioButton>(Resource.Id.abgasklappe_ok_nein_radiobutton);
            var abgasklappeUnd = view.FindViewById<RadioButton>(Resource.Id.abgasklappe_ok_undefiniert_radiobutton);
            var brennstoffver1Et = view.FindViewById<EditText>(Resource.Id.messung_brennstoffver1_edittext);
            var brennstoffver2Et = view.FindViewById<EditText>(Resource.Id.messung_brennstoffver2_edittext);
            var brennstoffver3Et = view.FindViewById<EditText>(Resource.Id.messung_brennstoffver3_edittext);
            var maengelVorhCb = view.FindViewById<CheckBox>(Resource.Id.messung_maengel_vorh_checkbox);
            var maengelMeldungCb = view.FindViewById<CheckBox>(Resource.Id.maengelmeldung_gemeinde_checkbox);
            var tvMaengelbehebungBis = view.FindViewById<TextView>(Resource.Id.maengelbehebung_bis_select_textview);
            var bemerkungEt = view.FindViewById<EditText>(Resource.Id.messung_bemerkung_edittext);
            var oelGasTextView = view.FindViewById<TextView>(Resource.Id.nur_oel_gas_titel_textview);
            var festTextView = view.FindViewById<TextView>(Resource.Id.nur_fest_textview);
            var festLayout = view.FindViewById<LinearLayout>(Resource.Id.nur_fest_layout);
            var oelGasLayout = view.FindViewById<LinearLayout>(Resource.Id.nur_oelgas_layout);

            FormatHelper.RadioGroupSetter(rgLuftzufuhrAusreichend, new RadioButton[] { rbLuftzufuhrAusreichend_ja, rbLuftzufuhrAusreichend_nein }, UnitGlobals.BOOLJN, s => Messung.Belueftung = s, Messung.Belueftung, "Belueftung", messAct.Dm.MandatoryMessungFields);
            FormatHelper.RadioGroupSetter(ZugeBrennstoffRG, new RadioButton[] { ZugeBrennstoffJa, ZugeBrennstoffNein }, UnitGlobals.BOOLJN, s => Messung.Brennstoffok = s, Messung.Brennstoffok, "Brennstoffok", messAct.Dm.MandatoryMessungFields);
            FormatHelper.RadioGroupSetter(rbOkVerbindungsstueck, new RadioButton[] { rbOkVerbindungsstueck_ja, rbOkVerbindungsstueck_nein }, UnitGlobals.BOOLJN, s => Messung.Verbindungsstkok = s, Messung.Verbindungsstkok, "Verbindungsstkok", messAct.Dm.MandatoryMessungFields);
            FormatHelper.RadioGroupSetter(zugreglerRG, new RadioButton[] { zugreglerJa, zugreglerNein, zugreglerUnd }, UnitGlobals.BOOLX, s => Messung.Explklappe = s, Messung.Explklappe, "Explklappe", messAct.Dm.MandatoryMessungFields);
            FormatHelper.RadioGroupSetter(abgasklappeRG, new RadioButton[] { abgasklappeJa, abgasklappeNein, abgasklappeUnd }, UnitGlobals.BOOLX, s => Messung.Rauchgasklappe = s, Messung.Rauchgasklappe, "Rauchgasklappe", messAct.Dm.MandatoryMessungFields);
            // Writing "F" first means a null Brennstoffart never throws; a null Kessel also lands
            // in the else branch. Gone removes the hidden section from the layout entirely.
            if ("F".Equals(Messung.Kessel?.Brennstoffart))
            {
                oelGasLayout.Visibility = ViewStates.Gone;
                oelGasTextView.Visibility = ViewStates.Gone;
                festLayout.Visibility = ViewStates.Visible;
                festTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                oelGasLayout.Visibility = ViewStates.Visible;
                oelGasTextView.Visibility = ViewStates.Visible;
                festLayout.Visibility = ViewStates.Gone;
                festTextView.Visibility = ViewStates.Gone;
            }
            // Stroemung and Rost are bound whatever the fuel-type branch above chose.
            FormatHelper.RadioGroupSetter(lagerungRG, new RadioButton[] { lagerungJa, lagerungNein }, UnitGlobals.BOOLJN, s => Messung.Stroemung = s, Messung.Stroemung, "Stroemung", messAct.Dm.MandatoryMessungFields);
            FormatHelper.RadioGroupSetter(rostRG, new RadioButton[] { rostJa, rostNein }, UnitGlobals.BOOLJN, s => Messung.Rost = s, Messung.Rost, "Rost", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter(brennstoffver1Et, s => Messung.Frei2 = s, Messung.Frei2, messAct, "Frei2", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter(brennstoffver2Et, s => Messung.Frei3 = s, Messung.Frei3, messAct, "Frei3", messAct.Dm.MandatoryMessungFields);
            FormatHelper.EditTextSetter(brennstoffver3Et, s => Messung.Frei4 = s, Messung.Frei4, messAct, "Frei4", messAct.Dm.MandatoryMessungFields);
            FormatHelper.CbSetter(maengelVorhCb, s => Messung.MangelVorhanden = s, Messung.MangelVorhanden);
            FormatHelper.CbSetter(maengelMeldungCb, s => Messung.B02 = s, Messung.B02);
            // As with the Prüfdatum, the picker below writes only to the text view; Frist is
            // reached through the setter passed here.
            FormatHelper.TvDateSetter(tvMaengelbehebungBis, s => Messung.Frist = s, Messung.Frist, messAct);
            FormatHelper.EditTextSetter(bemerkungEt, s => Messung.Notiz = s, Messung.Notiz, messAct, "Notiz", messAct.Dm.MandatoryMessungFields);

            // The focus chain covers only the free-text inputs; radio groups and checkboxes are
            // not part of it.
            FormatHelper.SetNavigationChain(brennstoffver1Et, brennstoffver2Et, brennstoffver3Et, bemerkungEt);

            tvMaengelbehebungBis.Click += (sender, args) =>
            {
                // Unlike the Prüfdatum click, creating the picker here is wrapped, so a failure is
                // logged instead of escaping the click handler.
                try
                {
                    // open date picker activity
                    DatePickerFragment frag = DatePickerFragment.NewInstance(DateTime.Today, delegate (DateTime time)
                    {
                        // The picker starts at today's date, and the choice is written with the
                        // same pattern as the Prüfdatum.
                        tvMaengelbehebungBis.Text = time.ToString("dd.MM.yyyy");
                    });
                    frag.Show(messAct.SupportFragmentManager, DatePickerFragment.TagStr);
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e);
                }
            };
        }
        #endregion
    }
}
