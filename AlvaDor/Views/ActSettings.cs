/*
 * Shows the device's app settings from Ctrl.DevInfo.Config.AndroidSettings in widgets, lets the
 * user change them, and writes them back whenever the screen pauses. OnCreate subscribes to
 * controller notifications and gives each spinner its adapter, then LoadSettings copies every
 * config value into its widget and wires the buttons. StoreSettings reverses that mapping, turning
 * spinner positions and radio choices back into enum values in the same index order LoadSettings
 * uses, and then persists through SaveSettings. The maintenance buttons record a pending action in
 * resetMode and ask for confirmation. OkClicked then runs that action, marks it done, and shows a
 * follow-up dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Content.PM;
using AlvaDor.Engine;
using LorleVel;
using MeldaVex.DBLoader;
using QuaneNo.Records;
using RalbeDor;
using AlvaDor.Views.Properties;
using BraneRa;
using MeldaVex.PlattformExtensions;
using System.Text;
using System.IO;

namespace AlvaDor.Views
{
    /// <summary>
    /// Settings screen. Every widget it reads or writes is found by id in the ActSettings layout,
    /// and all values live in the shared controller config, not in this activity.
    /// </summary>
    [Activity(Label = "Einstellungen")]
    public class ActSettings : ActivityBase
    {
        /// <summary>
        /// Name of the employee last picked in spMitarbeiter, set by SpMitarbeiterItemSelected.
        /// StoreSettings turns it into a Kennung through dm.GetMitarbeiterKennung. It stays null
        /// until a selection event has fired.
        /// </summary>
        string mitarbeiter = null;

        /// <summary>
        /// Adapter currently attached to spMitarbeiter. LoadSettings replaces it, and
        /// SpMitarbeiterItemSelected reads names from it, so it must always be the adapter the
        /// spinner is showing.
        /// </summary>
        AdpKennung aas = null;

        /// <summary>
        /// Data module taken from the controller. It supplies the employee list and the
        /// name-to-Kennung lookup used when saving.
        /// </summary>
        DataModul dm;

        /// <summary>
        /// Pending maintenance action that OK in the confirmation dialog will run: 1 file list, 2
        /// cleanup, 3 delete the whole data path, 4 delete forms. 5 means an action already ran, so
        /// OK on the follow-up dialog does nothing.
        /// </summary>
        int resetMode = 0;

        /// <summary>
        /// Taps on the device name during this activity's life. It is never reset here, so once it
        /// passes 5, every further tap toggles ArbeitszeitAnzeigen: the 6th tap turns it on, the
        /// 7th off, and so on.
        /// </summary>
        int clickCount = 0;

        Spinner spMitarbeiter;

        /// <summary>
        /// Image quality percentage, loaded from config and updated by the seek bar handler.
        /// StoreSettings writes it back.
        /// </summary>
        int bildQ = 0;

        /// <summary>
        /// Index of this screen in ActIndices. It is passed into every AdapterHostInfo created here
        /// so the adapters know their host view.
        /// </summary>
        public override int GetViewId() => (int)ActIndices.Settings;

        /// <summary>
        /// Sets the layout whose ids all FindViewById calls in this class depend on.
        /// </summary>
        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActSettings);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            try
            {
                // Starts with no pending maintenance action, so a recreated activity never acts on
                // a stale mode.
                resetMode = 0;

                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                // Casting Application to IChimApplication throws if the app does not implement it.
                // The catch below then leaves dm null, and LoadSettings fails inside its own
                // catch.
                JALVORO.Controller.ControllerMobile contrl = ((IChimApplication)Application).GetController();
                // ctrl_OnNotifyChange switches to the UI thread itself, so it does not matter
                // which thread raises the event.
                contrl.OnNotifyChange += ctrl_OnNotifyChange;
                dm = contrl.Dm;

                // The handler is attached before the adapter, so it also receives the selection
                // the spinner makes when items first appear.
                this.spMitarbeiter = FindViewById<Spinner>(Resource.Id.spMitarbeiter);
                spMitarbeiter.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(this.SpMitarbeiterItemSelected);
                // Placeholder adapter over an empty list. LoadSettings swaps in one filled with
                // the employees.
                aas = new AdpKennung(new BriteDor.AdapterHostInfo(this, this.GetViewId()), new List<RecordKennung>(), true);
                this.spMitarbeiter.Adapter = aas;

                Spinner sporderLeist = FindViewById<Spinner>(Resource.Id.spLeistSort);
                // Sort options. Their positions must line up with the mapping in LoadSettings and
                // StoreSettings: 0 Rang, 1 Hausnummer, 2 Benutzergruppe, 3 Kurzname, 4 Zusatz1, 5
                // Zusatz2.
                var aList = new AdpKennung(new BriteDor.AdapterHostInfo(this, this.GetViewId()), FormatHelper.LeistSort);
                sporderLeist.Adapter = aList;

                Spinner sporderZusatz1 = FindViewById<Spinner>(Resource.Id.spLeistZusatz1);
                // Positions 0 to 9 of this list must match the EnumZusatzLeistung mapping used
                // when loading and saving ZusatzLeistung1.
                aList = new AdpKennung(new BriteDor.AdapterHostInfo(this, this.GetViewId()), FormatHelper.LeistSortZusatz1);
                sporderZusatz1.Adapter = aList;

                Spinner sporderZusatz2 = FindViewById<Spinner>(Resource.Id.spLeistZusatz2);
                // Same 0 to 9 position contract as the first extra column, applied to
                // ZusatzLeistung2.
                aList = new AdpKennung(new BriteDor.AdapterHostInfo(this, this.GetViewId()), FormatHelper.LeistSortZusatz2);
                sporderZusatz2.Adapter = aList;

                // get available formulars to set masks
                List<string> fName = new List<string> { "" };
                // Position 0 of the mask list is an empty string, which lets the user pick "no
                // form". StoreSettings stores that choice as null.
                foreach (RecordBefundVorlage formular in DataVorlagen.Formulare)
                    fName.Add(formular.Name);
                Spinner spMaskenFang = FindViewById<Spinner>(Resource.Id.spMaskeFang);
                // Each of the three mask spinners gets its own adapter, but all three share the
                // same name list.
                var aaF = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, fName);
                spMaskenFang.Adapter = aaF;
                Spinner spMaskenFeuer = FindViewById<Spinner>(Resource.Id.spMaskeFeuer);
                aaF = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, fName);
                spMaskenFeuer.Adapter = aaF;
                Spinner spMaskenMessung = FindViewById<Spinner>(Resource.Id.spMaskeMessung);
                aaF = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, fName);
                spMaskenMessung.Adapter = aaF;
            }
            catch (Exception ex)
            {
                // Setup errors are only logged. LoadSettings still runs afterwards because it sits
                // outside this try.
                Log.Error("AppChim", ex.Message);
            }

            LoadSettings();
        }

        /// <summary>
        /// Reacts to two change ids only and ignores all others. 3001 sets the status text to
        /// "Fertig!". 1102 with a non-null Parameter shows the parameter over 20, for example "7 /
        /// 20" when Parameter is 7.
        /// </summary>
        void ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            // Fertig
            if (e.ChangeId == 3001)
            {
                // Views may only be changed on the UI thread, so both updates go through
                // RunOnUiThread.
                RunOnUiThread(() =>
                {
                    FindViewById<TextView>(Resource.Id.tvStatus).Text = "Fertig!";
                });
            }
            else if (e.ChangeId == 1102 && e.Parameter != null)
            {
                RunOnUiThread(() =>
                {
                    FindViewById<TextView>(Resource.Id.tvStatus).Text = $"{e.Parameter} / 20";
                });
            }
        }
        // reload settings from configuration
        void LoadSettings()
        {
            try
            {
                // idx stays -1 when no employee matches the stored Ausfuehrender, and the spinner
                // then keeps its default selection. With employees A, B, C and Ausfuehrender equal
                // to C's Kennung, idx becomes 2. If several match, the last one wins because idx
                // is overwritten.
                int idx = -1;
                int cnt = 0;

                var kennungen = new List<RecordKennung>();

                foreach (var ken in dm.Mitarbeiter)
                {
                    kennungen.Add(ken);

                    if (ken.Kennung.Equals(Ctrl.DevInfo.Config.AndroidSettings.Ausfuehrender))
                        idx = cnt;

                    cnt++;
                }

                // The filled adapter replaces the placeholder, and the field is updated too, so
                // the selection handler and the spinner use the same list.
                aas = new AdpKennung(new BriteDor.AdapterHostInfo(this, this.GetViewId()), kennungen);
                this.spMitarbeiter.Adapter = aas;
                if (idx >= 0)
                    this.spMitarbeiter.SetSelection(idx);

                // Enum-to-position mapping for the sort spinner, the reverse of StoreSettings. A
                // value not listed here leaves the spinner at its default position.
                if (Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung == EnumSortLeistung.Rang)
                    FindViewById<Spinner>(Resource.Id.spLeistSort).SetSelection(0);
                else if (Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung == EnumSortLeistung.Hausnummer)
                    FindViewById<Spinner>(Resource.Id.spLeistSort).SetSelection(1);
                else if (Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung == EnumSortLeistung.Benutzergruppe)
                    FindViewById<Spinner>(Resource.Id.spLeistSort).SetSelection(2);
                else if (Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung == EnumSortLeistung.Kurzname)
                    FindViewById<Spinner>(Resource.Id.spLeistSort).SetSelection(3);
                else if (Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung == EnumSortLeistung.Zusatz1)
                    FindViewById<Spinner>(Resource.Id.spLeistSort).SetSelection(4);
                else if (Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung == EnumSortLeistung.Zusatz2)
                    FindViewById<Spinner>(Resource.Id.spLeistSort).SetSelection(5);

                // The exclusive appointment types are edited as comma-separated text, which
                // StoreSettings cleans up into a list of numbers.
                FindViewById<EditText>(Resource.Id.tvExclTermintypen).Text = Ctrl.DevInfo.Config.AndroidSettings.ExklusiveTermintypen;
                FindViewById<EditText>(Resource.Id.tvSms).Text = Ctrl.DevInfo.Config.AndroidSettings.SmsText;

                // Stored mask names are handed to the SetByString spinner extension. When saving,
                // StoreSettings appends ".frm" to the chosen name unless it already ends with it.
                FindViewById<Spinner>(Resource.Id.spMaskeFang).SetByString(Ctrl.DevInfo.Config.AndroidSettings.MaskeRauchfang);
                FindViewById<Spinner>(Resource.Id.spMaskeFeuer).SetByString(Ctrl.DevInfo.Config.AndroidSettings.MaskeFeuerstaette);
                FindViewById<Spinner>(Resource.Id.spMaskeMessung).SetByString(Ctrl.DevInfo.Config.AndroidSettings.MaskeMessung);

                // 0 = Nix 1 = Typzusatztext
                if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Nix)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(0);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Typzusatztext)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(1);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Adresse)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(2);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.AnlFunktion)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(3);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.AnlStandort)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(4);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Ortsteil)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(5);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Hausnummer)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(6);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Notiz)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(7);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Lage)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(8);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Protokollnummer)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz1).SetSelection(9);

                // Same ten-way mapping as for ZusatzLeistung1. It must match the item order of
                // FormatHelper.LeistSortZusatz2.
                if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Nix)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(0);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Typzusatztext)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(1);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Adresse)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(2);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.AnlFunktion)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(3);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.AnlStandort)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(4);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Ortsteil)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(5);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Hausnummer)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(6);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Notiz)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(7);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Lage)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(8);
                else if (Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Protokollnummer)
                    FindViewById<Spinner>(Resource.Id.spLeistZusatz2).SetSelection(9);

                // Each checkbox here has a matching assignment in StoreSettings. A new option
                // needs both, or it is shown but never saved, or saved but never shown.
                FindViewById<CheckBox>(Resource.Id.cbKehrschema).Checked = Ctrl.DevInfo.Config.AndroidSettings.KehrschemaInErsterZeile;
                FindViewById<CheckBox>(Resource.Id.cbKehrbuchtext).Checked = Ctrl.DevInfo.Config.AndroidSettings.KehrbuchtextVerwenden;
                FindViewById<CheckBox>(Resource.Id.cbFangStattStk).Checked = Ctrl.DevInfo.Config.AndroidSettings.FangStattStk;
                FindViewById<CheckBox>(Resource.Id.cbLeistZweizeilig).Checked = Ctrl.DevInfo.Config.AndroidSettings.LeistungenZweizeilig;
                FindViewById<CheckBox>(Resource.Id.cbLeistAusblenden).Checked = Ctrl.DevInfo.Config.AndroidSettings.NichtFaelligeLeistungenAusblenden;
                FindViewById<CheckBox>(Resource.Id.cbBeanstandung).Checked = Ctrl.DevInfo.Config.AndroidSettings.MaengelMitBeanstandung;
                FindViewById<CheckBox>(Resource.Id.cbUnterschrift).Checked = Ctrl.DevInfo.Config.AndroidSettings.UnterschriftUnterLeistungen;
                FindViewById<CheckBox>(Resource.Id.cbUnterschriftQuer).Checked = Ctrl.DevInfo.Config.AndroidSettings.UnterschriftQuer;
                FindViewById<CheckBox>(Resource.Id.cbUnterschrifteingrenzen).Checked = Ctrl.DevInfo.Config.AndroidSettings.UnterschriftEingrenzen;
                FindViewById<CheckBox>(Resource.Id.cbSuchcode).Checked = Ctrl.DevInfo.Config.AndroidSettings.SuchcodeAnzeigen;
                FindViewById<CheckBox>(Resource.Id.cbKehrbuch).Checked = Ctrl.DevInfo.Config.AndroidSettings.KehrbuchNr;
                FindViewById<CheckBox>(Resource.Id.cbSwapKbNr).Checked = Ctrl.DevInfo.Config.AndroidSettings.SwapKbNr;
                FindViewById<CheckBox>(Resource.Id.cbBrutto).Checked = Ctrl.DevInfo.Config.AndroidSettings.PreiseBrutto;
                FindViewById<CheckBox>(Resource.Id.cbAutomatischOeffnen).Checked = Ctrl.DevInfo.Config.AndroidSettings.FormulareAutomatischOeffnen;

                // Values 0, 1 and 2 pick rbPflicht1, rbPflicht2 or rbPflicht3. Any other value
                // falls back to the WarnungPflichtfelder flag: true selects rbPflicht2, false
                // rbPflicht1. StoreSettings always writes 0, 1 or 2, so after one save the
                // fallback no longer applies.
                if (Ctrl.DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder == 0)
                    FindViewById<RadioButton>(Resource.Id.rbPflicht1).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder == 1)
                    FindViewById<RadioButton>(Resource.Id.rbPflicht2).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder == 2)
                    FindViewById<RadioButton>(Resource.Id.rbPflicht3).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.WarnungPflichtfelder)
                    FindViewById<RadioButton>(Resource.Id.rbPflicht2).Checked = true;
                else
                    FindViewById<RadioButton>(Resource.Id.rbPflicht1).Checked = true;

                // An unknown Farbanzeige value shows as Normal (rbFarbe1).
                if (Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige == (int)eFarbAnzeige.Hell)
                    FindViewById<RadioButton>(Resource.Id.rbFarbe0).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige == (int)eFarbAnzeige.Normal)
                    FindViewById<RadioButton>(Resource.Id.rbFarbe1).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige == (int)eFarbAnzeige.Dunkel)
                    FindViewById<RadioButton>(Resource.Id.rbFarbe2).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige == (int)eFarbAnzeige.Monochrom)
                    FindViewById<RadioButton>(Resource.Id.rbFarbe3).Checked = true;
                else
                    FindViewById<RadioButton>(Resource.Id.rbFarbe1).Checked = true;

                FindViewById<CheckBox>(Resource.Id.cbQuittiert).Checked = Ctrl.DevInfo.Config.AndroidSettings.QuittierteNotizen;

                var chkBoxFormHoch = FindViewById<CheckBox>(Resource.Id.cbFormHoch);
                // The portrait-forms option appears only where the isTablet resource is true. On
                // other devices it is hidden, and StoreSettings ANDs it with isTablet, so false is
                // stored there.
                if (Resources.GetBoolean(Resource.Boolean.isTablet))
                {
                    chkBoxFormHoch.Checked = Ctrl.DevInfo.Config.AndroidSettings.FormulareImHochformat;
                    chkBoxFormHoch.Visibility = ViewStates.Visible;
                }
                else
                {
                    chkBoxFormHoch.Visibility = ViewStates.Gone;
                }

                var chkBoxUnterschriftMehrere = FindViewById<CheckBox>(Resource.Id.cbUnterschriftMehrere);
                // Below DB version Version_2_01_02 the three-signatures box is hidden and forced
                // unchecked, so StoreSettings writes false for DreiUnterschriften. Invisible keeps
                // the box's space in the layout, unlike Gone.
                if (Ctrl.DevInfo.DbLoader.DbVersion < EnumDbVersion.Version_2_01_02)
                {
                    chkBoxUnterschriftMehrere.Visibility = ViewStates.Invisible;
                    chkBoxUnterschriftMehrere.Checked = false;
                }
                else
                {
                    chkBoxUnterschriftMehrere.Visibility = ViewStates.Visible;
                    chkBoxUnterschriftMehrere.Checked = Ctrl.DevInfo.Config.AndroidSettings.DreiUnterschriften;
                }

                // The device name gets a suffix while ArbeitszeitAnzeigen is on. The tap handler
                // below rebuilds the text with the same expression.
                FindViewById<TextView>(Resource.Id.tvDeviceName).Text = Ctrl.DevInfo.Config.DeviceName + (Ctrl.DevInfo.Config.AndroidSettings.ArbeitszeitAnzeigen ? "  Zeit anzeigen" : "");
                FindViewById<TextView>(Resource.Id.tvDeviceId).Text = Ctrl.DevInfo.Config.DeviceId;
                FindViewById<TextView>(Resource.Id.tvDbVersion).Text = "DB-Version: " + Ctrl.DevInfo.DbLoader.DbVersion;
                FindViewById<TextView>(Resource.Id.tvProgVersion).Text = "Programmversion: 3.5.10";

                // Handlers are attached here, and LoadSettings is only called from OnCreate in
                // this class, so each button gets one handler.
                FindViewById<Button>(Resource.Id.btnSync).Click += (a, c) =>
                {
                    // Starts a manual server sync through the controller.
                    Ctrl.HandleAction(UnitTypeDefs.SRV_SYNC, UnitTypeDefs.SRV_SYNC_MANUELL);
                };

                FindViewById<Button>(Resource.Id.btnSql).Click += (a, c) =>
                {
                    // Moves on to the SQL screen. OnPause of this activity stores the settings on
                    // the way out.
                    Ctrl.DoNext((int)ActIndices.SQL, 0, false);
                };

                // Requests a database from the server and shows a toast. It also makes the sync
                // button visible.
                FindViewById<Button>(Resource.Id.btnDb).Click += (a, c) =>
                {
                    FindViewById<Button>(Resource.Id.btnSync).Visibility = ViewStates.Visible;
                    Ctrl.HandleAction(UnitTypeDefs.SRV_SYNC, UnitTypeDefs.SRV_REQUESTDB);
                    Toast.MakeText(this, "Datenbank wurde angefordert", ToastLength.Short).Show();
                };

                // Opens the file list straight away, without a dialog. The resetMode 1 branch in
                // OkClicked performs the same navigation.
                FindViewById<Button>(Resource.Id.btnDateiexplorer).Click += (a, c) =>
                {
                    resetMode = 1;
                    Ctrl.DoNext((int)ActIndices.Dateiliste, 0, false);
                };

                // Cleanup only runs after the user confirms with OK in the dialog.
                FindViewById<Button>(Resource.Id.btnCleanup).Click += (a, c) =>
                {
                    resetMode = 2;
                    DisplayResetMessage(Settings.BtnCleanupText);
                };

                // Reset deletes the whole data directory once confirmed.
                FindViewById<Button>(Resource.Id.btnReset).Click += (a, c) =>
                {
                    resetMode = 3;
                    DisplayResetMessage(Settings.BtnResetText);
                };

                // Deletes all stored forms once confirmed.
                FindViewById<Button>(Resource.Id.btnDeleteFormulare).Click += (a, c) =>
                {
                    resetMode = 4;
                    DisplayResetMessage(Settings.BtnDeleteFormulare);
                };

                // Hidden toggle: after more than five taps, each tap flips ArbeitszeitAnzeigen,
                // which StoreSettings then saves along with everything else.
                FindViewById<TextView>(Resource.Id.tvDeviceName).Click += (a, c) =>
                {
                    clickCount++;
                    if (clickCount > 5)
                        Ctrl.DevInfo.Config.AndroidSettings.ArbeitszeitAnzeigen = !Ctrl.DevInfo.Config.AndroidSettings.ArbeitszeitAnzeigen;
                    FindViewById<TextView>(Resource.Id.tvDeviceName).Text = Ctrl.DevInfo.Config.DeviceName + (Ctrl.DevInfo.Config.AndroidSettings.ArbeitszeitAnzeigen ? "  Zeit anzeigen" : "");
                };

                bildQ = Ctrl.DevInfo.Config.AndroidSettings.BildQualitaet;
                // Progress is set before the handler is attached, so the label tvbildq keeps its
                // layout text until the user first moves the bar.
                FindViewById<SeekBar>(Resource.Id.edFotoQ).Progress = bildQ;
                // Keeps the label and bildQ in step with the bar. For example, moving the bar to
                // 60 shows "Bildqualität   60%" and stores 60 on the next save.
                FindViewById<SeekBar>(Resource.Id.edFotoQ).ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs e) =>
                {
                    FindViewById<TextView>(Resource.Id.tvbildq).Text = "Bildqualität   " + e.Progress + "%";
                    bildQ = e.Progress;
                };

                FindViewById<CheckBox>(Resource.Id.cbAltanlagen).Checked = Ctrl.DevInfo.Config.AndroidSettings.AltanlagenAnzeigen;

                // A stored value matching none of the four types leaves every special-work radio
                // button in its layout state.
                if (Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten == (short)eFaelligkeitstyp.Jahresarbeit)
                    FindViewById<RadioButton>(Resource.Id.rbSonderJahr).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten == (short)eFaelligkeitstyp.Halbjahresarbeit)
                    FindViewById<RadioButton>(Resource.Id.rbSonder180).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten == (short)eFaelligkeitstyp.Quartalsarbeit)
                    FindViewById<RadioButton>(Resource.Id.rbSonder90).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten == (short)eFaelligkeitstyp.AndereGrenze)
                    FindViewById<RadioButton>(Resource.Id.rbSonder60).Checked = true;

                // Only the two known values select a button. StoreSettings treats "neither
                // checked" as Pruefdatum.
                if (Ctrl.DevInfo.Config.AndroidSettings.AuswahlMessdatum == (short)eWertauswahl.Pruefdatum)
                    FindViewById<RadioButton>(Resource.Id.rbKe1).Checked = true;
                else if (Ctrl.DevInfo.Config.AndroidSettings.AuswahlMessdatum == (short)eWertauswahl.Querysumme)
                    FindViewById<RadioButton>(Resource.Id.rbKe2).Checked = true;
            }
            catch (Exception ex)
            {
                Log.Error("AppChim", ex.Message);
            }
        }

        /// <summary>
        /// Shared yes/no dialog. OK runs OkClicked, which acts on the current resetMode; Abbruch
        /// does nothing. After an action, the same dialog is reused to show the result text.
        /// </summary>
        public void DisplayResetMessage(string message)
        {
            var cs = new AlertDialog.Builder(this);
            cs.SetTitle("Sicher?");
            cs.SetMessage(message);
            cs.SetCancelable(true);
            cs.SetPositiveButton("OK", OkClicked);
            cs.SetNegativeButton("Abbruch", CancelClicked);
            cs.Create();
            cs.Show();
        }
        /// <summary>
        /// Cancelling leaves resetMode as it is. The next button press overwrites it anyway.
        /// </summary>
        void CancelClicked(object sender, DialogClickEventArgs e)
        {
        }
        /// <summary>
        /// The branches are separate ifs, but each one sets resetMode to 5, so one OK runs at most
        /// one action. For example, Reset sets 3, OK deletes the data path and shows
        /// BtnResetTextAfter, and OK there finds 5 and does nothing.
        /// </summary>
        void OkClicked(object sender, DialogClickEventArgs e)
        {
            try
            {
                if (resetMode > 5)
                    Finish();

                if (resetMode == 1)
                {
                    // Mode 1 navigates to the file list, then marks the action as done.
                    Ctrl.DoNext((int)ActIndices.Dateiliste, 0, false);
                    resetMode = 5;
                }
                if (resetMode == 2)
                {
                    // Cleanup runs first, and only then does the confirmation dialog show the text
                    // for after the cleanup.
                    DoCleanup();
                    resetMode = 5;
                    DisplayResetMessage(Settings.BtnCleanupTextAfter);
                }
                if (resetMode == 3)
                {
                    // Recursive delete of the whole data path. If the directory is missing,
                    // Directory.Delete throws, the catch logs the error, and resetMode stays 3.
                    Directory.Delete(Ctrl.DevInfo.Config.DataPath, true);
                    resetMode = 5;
                    DisplayResetMessage(Settings.BtnResetTextAfter);
                }
                if (resetMode == 4)
                {
                    // The FRM folder is deleted and recreated empty. Change id 3003 is then sent
                    // through the controller to listeners.
                    Directory.Delete(Path.Combine(Ctrl.DevInfo.Config.DataPath, "FRM"), true);
                    Directory.CreateDirectory(Path.Combine(Ctrl.DevInfo.Config.DataPath, "FRM"));
                    resetMode = 5;
                    Ctrl.InvokeNotifyChange(3003, null);
                    DisplayResetMessage(Settings.BtnDeleteFormulareAfter);
                }
            }
            catch (Exception ex)
            {
                // Failures go to the shared ErrorCollector instead of the log. resetMode keeps its
                // value, so OK on a later dialog tries again.
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error);
            }
        }

        /// <summary>
        /// Loops dir from 0 to 4 and maps each ePath value to a subfolder name, with LOG as the
        /// default when none matches. In each subfolder it deletes files last written before
        /// midnight 21 days ago. Only top-level files are removed; subfolders stay.
        /// </summary>
        void DoCleanup()
        {
            try
            {
                // lösche LOGs, TMPs und ERRs (Arbeitsverzeichnisse) älter als 3 Wochen
                for (int dir = 0; dir < 5; dir++)
                {
                    string ver = "LOG";
                    if (dir == (int)ePath.Logs)
                        ver = "LOG";
                    else if (dir == (int)ePath.Temp)
                        ver = "TMP";
                    else if (dir == (int)ePath.Errors)
                        ver = "ERR";
                    else if (dir == (int)ePath.Data)
                        ver = "DAT";
                    else if (dir == (int)ePath.Backup)
                        ver = "BAK";

                    // A missing subfolder makes GetFiles throw. The catch then skips the remaining
                    // folders and the TEMP rebuild.
                    string dn = Path.Combine(Ctrl.DevInfo.Config.DataPath, ver);

                    var destDirectory = new DirectoryInfo(dn);

                    foreach (var file in destDirectory.GetFiles().Where(p => p.LastWriteTime < DateTime.Today.AddDays(-21)))
                        file.Delete();
                }

                // TEMP-Verzeichnis löschen und neu anlegen (DEL muss erhalten bleiben)
                Directory.Delete(Path.Combine(Ctrl.DevInfo.Config.DataPath, "TEMP"), true);
                // Recreates TEMP after its recursive delete, and DEL inside it right after.
                Directory.CreateDirectory(Path.Combine(Ctrl.DevInfo.Config.DataPath, "TEMP"));
                Directory.CreateDirectory(Path.Combine(Ctrl.DevInfo.Config.DataPath, "TEMP", "DEL"));
            }
            catch (Exception ex)
            {
                // Cleanup errors are collected, and OkClicked still goes on to show its follow-up
                // dialog.
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error);
            }
        }
        private void SpMitarbeiterItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Takes the employee name from the adapter at the selected position. This only works
            // because aas is the adapter the spinner is showing.
            mitarbeiter = aas.GetItemAtPosition(e.Position).Name;
        }

        /// <summary>
        /// Settings are saved every time the screen pauses, including when it moves on to the SQL
        /// or file-list screens.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            StoreSettings();
        }
        /// <summary>
        /// Closes this screen after the base handling of the next step.
        /// </summary>
        protected override void DoOnNext()
        {
            base.DoOnNext();
            this.Finish();
        }

        /// <summary>
        /// Mirrors LoadSettings: every widget value goes back into AndroidSettings, then
        /// SaveSettings persists it. It has no try/catch of its own, so an exception here leaves
        /// OnPause.
        /// </summary>
        void StoreSettings()
        {
            Ctrl.DevInfo.Config.AndroidSettings.FormulareImHochformat = FindViewById<CheckBox>(Resource.Id.cbFormHoch).Checked && Resources.GetBoolean(Resource.Boolean.isTablet);
            Ctrl.DevInfo.Config.AndroidSettings.FormulareAutomatischOeffnen = FindViewById<CheckBox>(Resource.Id.cbAutomatischOeffnen).Checked;
            // Mitarbeiter and Ausfuehrender both get the Kennung looked up from the same selected
            // name.
            Ctrl.DevInfo.Config.AndroidSettings.Mitarbeiter = dm.GetMitarbeiterKennung(mitarbeiter);
            Ctrl.DevInfo.Config.AndroidSettings.Ausfuehrender = dm.GetMitarbeiterKennung(mitarbeiter);
            Ctrl.DevInfo.Config.AndroidSettings.KehrschemaInErsterZeile = FindViewById<CheckBox>(Resource.Id.cbKehrschema).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.KehrbuchtextVerwenden = FindViewById<CheckBox>(Resource.Id.cbKehrbuchtext).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.FangStattStk = FindViewById<CheckBox>(Resource.Id.cbFangStattStk).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.LeistungenZweizeilig = FindViewById<CheckBox>(Resource.Id.cbLeistZweizeilig).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.NichtFaelligeLeistungenAusblenden = FindViewById<CheckBox>(Resource.Id.cbLeistAusblenden).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.UnterschriftUnterLeistungen = FindViewById<CheckBox>(Resource.Id.cbUnterschrift).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.UnterschriftQuer = FindViewById<CheckBox>(Resource.Id.cbUnterschriftQuer).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.DreiUnterschriften = FindViewById<CheckBox>(Resource.Id.cbUnterschriftMehrere).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.UnterschriftEingrenzen = FindViewById<CheckBox>(Resource.Id.cbUnterschrifteingrenzen).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.SuchcodeAnzeigen = FindViewById<CheckBox>(Resource.Id.cbSuchcode).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.KehrbuchNr = FindViewById<CheckBox>(Resource.Id.cbKehrbuch).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.SwapKbNr = FindViewById<CheckBox>(Resource.Id.cbSwapKbNr).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.PreiseBrutto = FindViewById<CheckBox>(Resource.Id.cbBrutto).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.MaengelMitBeanstandung = FindViewById<CheckBox>(Resource.Id.cbBeanstandung).Checked;

            // Position-to-enum mapping, the reverse of LoadSettings. A position outside 0 to 5,
            // such as -1 with nothing selected, leaves SortierungLeistung unchanged.
            var sorl = FindViewById<Spinner>(Resource.Id.spLeistSort);
            if (sorl.SelectedItemPosition == 0) // Rang
                Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung = EnumSortLeistung.Rang;
            else if (sorl.SelectedItemPosition == 1)    // Hausnummer
                Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung = EnumSortLeistung.Hausnummer;
            else if (sorl.SelectedItemPosition == 2)    // Benutzergruppe
                Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung = EnumSortLeistung.Benutzergruppe;
            else if (sorl.SelectedItemPosition == 3)    // Kurzbezeichnung
                Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung = EnumSortLeistung.Kurzname;
            else if (sorl.SelectedItemPosition == 4)    // zusatz1
                Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung = EnumSortLeistung.Zusatz1;
            else if (sorl.SelectedItemPosition == 5)    // zusatz2
                Ctrl.DevInfo.Config.AndroidSettings.SortierungLeistung = EnumSortLeistung.Zusatz2;

            // Positions 0 to 9 give the ten EnumZusatzLeistung values. Any other position keeps
            // the old ZusatzLeistung1.
            sorl = FindViewById<Spinner>(Resource.Id.spLeistZusatz1);
            if (sorl.SelectedItemPosition == 0) // Nix
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Nix;
            else if (sorl.SelectedItemPosition == 1)    // Typzusatztext
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Typzusatztext;
            else if (sorl.SelectedItemPosition == 2)    // Adresse
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Adresse;
            else if (sorl.SelectedItemPosition == 3)    // AnlFunktion
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.AnlFunktion;
            else if (sorl.SelectedItemPosition == 4)    // AnlStandort
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.AnlStandort;
            else if (sorl.SelectedItemPosition == 5)    // Ortsteil
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Ortsteil;
            else if (sorl.SelectedItemPosition == 6)    // Hausnummer
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Hausnummer;
            else if (sorl.SelectedItemPosition == 7)    // Notizen
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Notiz;
            else if (sorl.SelectedItemPosition == 8)    // Lage
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Lage;
            else if (sorl.SelectedItemPosition == 9)    // Protokoll
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung1 = EnumZusatzLeistung.Protokollnummer;

            // Same mapping for the second extra column.
            sorl = FindViewById<Spinner>(Resource.Id.spLeistZusatz2);
            if (sorl.SelectedItemPosition == 0) // Nix
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Nix;
            else if (sorl.SelectedItemPosition == 1)    // Typzusatztext
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Typzusatztext;
            else if (sorl.SelectedItemPosition == 2)    // Adresse
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Adresse;
            else if (sorl.SelectedItemPosition == 3)    // AnlFunktion
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.AnlFunktion;
            else if (sorl.SelectedItemPosition == 4)    // AnlStandort
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.AnlStandort;
            else if (sorl.SelectedItemPosition == 5)    // Ortsteil
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Ortsteil;
            else if (sorl.SelectedItemPosition == 6)    // Hausnummer
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Hausnummer;
            else if (sorl.SelectedItemPosition == 7)    // Notizen
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Notiz;
            else if (sorl.SelectedItemPosition == 8)    // Lage
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Lage;
            else if (sorl.SelectedItemPosition == 9)    // Protokoll
                Ctrl.DevInfo.Config.AndroidSettings.ZusatzLeistung2 = EnumZusatzLeistung.Protokollnummer;

            Ctrl.DevInfo.Config.AndroidSettings.SmsText = FindViewById<EditText>(Resource.Id.tvSms).Text;

            // A null selection or the empty first entry stores null. Otherwise ".frm" is appended
            // unless the name already ends with it, ignoring case: "Messung" becomes
            // "Messung.frm", "X.FRM" stays as is. A whitespace-only name is stored without the
            // suffix.
            string smE = FindViewById<Spinner>(Resource.Id.spMaskeMessung).SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(smE))
            {
                if (!smE.EndsWith(".frm", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(smE))
                    smE += ".frm";
                Ctrl.DevInfo.Config.AndroidSettings.MaskeMessung = smE;
            }
            else
                Ctrl.DevInfo.Config.AndroidSettings.MaskeMessung = null;

            // Same name handling for the chimney mask.
            smE = FindViewById<Spinner>(Resource.Id.spMaskeFang).SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(smE))
            {
                if (!smE.EndsWith(".frm", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(smE))
                    smE += ".frm";
                Ctrl.DevInfo.Config.AndroidSettings.MaskeRauchfang = smE;
            }
            else
                Ctrl.DevInfo.Config.AndroidSettings.MaskeRauchfang = null;

            // Same name handling for the fireplace mask.
            smE = FindViewById<Spinner>(Resource.Id.spMaskeFeuer).SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(smE))
            {
                if (!smE.EndsWith(".frm", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(smE))
                    smE += ".frm";
                Ctrl.DevInfo.Config.AndroidSettings.MaskeFeuerstaette = smE;
            }
            else
                Ctrl.DevInfo.Config.AndroidSettings.MaskeFeuerstaette = null;

            Ctrl.DevInfo.Config.AndroidSettings.QuittierteNotizen = FindViewById<CheckBox>(Resource.Id.cbQuittiert).Checked;
            Ctrl.DevInfo.Config.AndroidSettings.BildQualitaet = bildQ;

            // Splits the text on commas and keeps only entries that Convert.ToInt16 accepts; the
            // rest are dropped. For example, "3, 7,abc,,70000" becomes "3,7": surrounding spaces
            // are accepted, "abc" and "" fail to parse, and 70000 overflows a short.
            string[] s = FindViewById<EditText>(Resource.Id.tvExclTermintypen).Text.Split(',');
            var sb = new StringBuilder();
            foreach (string item in s)
            {
                try
                {
                    short x = Convert.ToInt16(item);
                    // Puts a comma only before an entry that is not the first, so the result has
                    // no leading or trailing separator.
                    if (sb.Length > 0)
                        sb.Append(',');
                    sb.Append(x);
                }
                catch { }
            }
            Ctrl.DevInfo.Config.AndroidSettings.ExklusiveTermintypen = sb.ToString();

            // rbPflicht1 gives 0 and rbPflicht3 gives 2. Anything else, including rbPflicht2,
            // gives 1.
            RadioButton rb = FindViewById<RadioButton>(Resource.Id.rbPflicht1);
            if (rb != null && rb.Checked)
                Ctrl.DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder = 0;
            else
            {
                rb = FindViewById<RadioButton>(Resource.Id.rbPflicht3);
                if (rb != null && rb.Checked)
                    Ctrl.DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder = 2;
                else
                    Ctrl.DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder = 1;
            }

            Ctrl.DevInfo.Config.AndroidSettings.AltanlagenAnzeigen = FindViewById<CheckBox>(Resource.Id.cbAltanlagen).Checked;

            // Checks the four special-work buttons in order. If none is checked, the stored type
            // stays unchanged.
            rb = FindViewById<RadioButton>(Resource.Id.rbSonderJahr);
            if (rb != null && rb.Checked)
                Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten = (short)eFaelligkeitstyp.Jahresarbeit;
            else
            {
                rb = FindViewById<RadioButton>(Resource.Id.rbSonder180);
                if (rb != null && rb.Checked)
                    Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten = (short)eFaelligkeitstyp.Halbjahresarbeit;
                else
                {
                    rb = FindViewById<RadioButton>(Resource.Id.rbSonder90);
                    if (rb != null && rb.Checked)
                        Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten = (short)eFaelligkeitstyp.Quartalsarbeit;
                    else
                    {
                        rb = FindViewById<RadioButton>(Resource.Id.rbSonder60);
                        if (rb != null && rb.Checked)
                            Ctrl.DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten = (short)eFaelligkeitstyp.AndereGrenze;
                    }
                }
            }

            // Farbwerte
            rb = FindViewById<RadioButton>(Resource.Id.rbFarbe0);
            // Color choice is saved as a short enum value. If no button is checked, the old value
            // stays.
            if (rb != null && rb.Checked)
                Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige = (short)eFarbAnzeige.Hell;
            else
            {
                rb = FindViewById<RadioButton>(Resource.Id.rbFarbe1);
                if (rb != null && rb.Checked)
                    Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige = (short)eFarbAnzeige.Normal;
                else
                {
                    rb = FindViewById<RadioButton>(Resource.Id.rbFarbe2);
                    if (rb != null && rb.Checked)
                        Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige = (short)eFarbAnzeige.Dunkel;
                    else
                    {
                        rb = FindViewById<RadioButton>(Resource.Id.rbFarbe3);
                        if (rb != null && rb.Checked)
                            Ctrl.DevInfo.Config.AndroidSettings.Farbanzeige = (short)eFarbAnzeige.Monochrom;
                    }
                }
            }

            // rbKe2 gives Querysumme. Every other case, including none checked, gives Pruefdatum.
            rb = FindViewById<RadioButton>(Resource.Id.rbKe1);
            if (rb != null && rb.Checked)
                Ctrl.DevInfo.Config.AndroidSettings.AuswahlMessdatum = (short)eWertauswahl.Pruefdatum;
            else
            {
                rb = FindViewById<RadioButton>(Resource.Id.rbKe2);
                if (rb != null && rb.Checked)
                    Ctrl.DevInfo.Config.AndroidSettings.AuswahlMessdatum = (short)eWertauswahl.Querysumme;
                else
                    Ctrl.DevInfo.Config.AndroidSettings.AuswahlMessdatum = (short)eWertauswahl.Pruefdatum;
            }

            // Persists the whole configuration after all fields have been updated. Changes made
            // above are not saved until this call.
            Ctrl.DevInfo.Config.SaveSettings();
        }
    }
}
