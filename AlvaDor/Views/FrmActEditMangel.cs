/*
 * Edits the current Mangel of the VmMaengel view model: number, title, deadline, danger-to-life
 * flag, text, suggestion, link to a Fang or Feuerstätte, status and attached photos. OnCreate
 * fetches the model and fills the widgets. The deadline is written onto mangel at once by the
 * checkbox and date picker, while the link and status are held in fields. SaveChanges copies the
 * widgets and those fields into CurrentMangel and pulls the deadline forward when life is in
 * danger. It then posts the model, returns "Close" and notifies the global result listener.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using PDF.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Fragment = AndroidX.Fragment.App.Fragment;
using LorleVel;
using AlvaDor.Views.Adapter;
using BriteDor;
using MeldaVex.DBLoader;
using MeldaVex.DBConnection;
using EvmeTia;
using MeldaVex.PlattformExtensions;
using BraneRa;
using ValreVio;
using JALVORO.Controller;
using Object = Java.Lang.Object;
using PDF.Records.EntityEnhanced;

namespace AlvaDor.Views
{
    using QuaneNo.Records;
    using PDF.Records;

    [Activity(Label = "Mangel bearbeiten", Icon = "@drawable/icon")]
    public class FrmActEditMangel : ActEditBase
    {
        private VmMaengel frmModel;
        protected VmMaengel FrmModel => frmModel;
        /// <summary>
        /// ctrl comes from the application and is used for the error message in SaveChanges; the
        /// inherited Ctrl serves everything else.
        /// </summary>
        ControllerMobile ctrl;

        // Hier die Deklaration der Felder im Formular
        PMangel mangel;

        AdpKennung? adpkennung;
        Spinner? spAn;
        /// <summary>
        /// Holds the link target as a record id and table code. Both are set from mangel, changed
        /// by the spinner and written back only in SaveChanges.
        /// </summary>
        int? datensatz;
        int? tabelle;

        AdpKennung? adpStatus;
        /// <summary>
        /// Holds the status chosen in the status spinner; it stays null until that spinner's
        /// selection handler runs.
        /// </summary>
        short? status;

        public override int GetViewId()
        {
            return UnitTypeDefs.FRMEDITMANGEL; // ActMangelEdit => 904
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActEditMangel);
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Load the content view, etc.
            base.OnCreate(bundle);
            AttachDialogButtons();
            ctrl = ((IChimApplication)Application).GetController();
            frmModel = Ctrl.GetViewModel(10015) as VmMaengel;
            // Without the view model the form fields are never loaded.
            if (FrmModel == null) return;
            mangel = FrmModel.CurrentMangel;

            LoadFormFields();
        }

        private void LoadFormFields()
        {
            try
            {
                FindViewById<TextView>(Resource.Id.txMgNr).Text = mangel.Nummer;
                FindViewById<TextView>(Resource.Id.txMgTitel).Text = mangel.Inhalt?.Titel ?? mangel.Text;

                // The checkbox reflects whether a deadline exists; its handler opens the picker or
                // clears the deadline.
                CheckBox cbFrist = FindViewById<CheckBox>(Resource.Id.cbFrist);
                cbFrist.Checked = mangel.Warndatum.HasValue;
                cbFrist.Click += CbClick;

                TextView txFrist = FindViewById<TextView>(Resource.Id.txFrist);
                txFrist.Click += FristSelectOnClick;

                txFrist.Text = mangel.Warndatum?.Date.ToString("dd.MM.yyyy") ?? "Keine Frist";

                CheckBox cbLebensgefahr = FindViewById<CheckBox>(Resource.Id.cbLebensgefahr);
                cbLebensgefahr.Checked = mangel.Lebensgefahr;

                EditText etMgInhalt = FindViewById<EditText>(Resource.Id.edInhalt);
                etMgInhalt.Text = mangel.Text;

				EditText etMgVerschlag = FindViewById<EditText>(Resource.Id.edVorschlag);
                etMgVerschlag.Text = mangel.Zusatz;

                Button btnFoto = FindViewById<Button>(Resource.Id.btnFoto);
                btnFoto.Click += BtnFotoClick;

                // Spinner
                spAn = FindViewById<Spinner>(Resource.Id.fang_spinner);
                // Link choices list all Fänge first, then all Feuerstätten, each with a Kennung
                // prefix that the spinner handler later uses to tell the two kinds apart.
                var datensaetze = new List<RecordKennung>();

                foreach (var fang in Ctrl.Dm.DmObjekt.DtFaenge.Faenge)
                {
                    datensaetze.Add(new RecordKennung()
                    {
                        Id = fang.Id,
                        Kennung = "Fang: ",
                        Name = fang.ToString()
                    });
                }

                foreach (var feuer in Ctrl.Dm.DmObjekt.DtAnlage.Feuer)
                {
                    datensaetze.Add(new RecordKennung() {
                        Id = feuer.Id,
                        Kennung = "Feuerstätte: ",
                        Name = feuer.ToString()
                    });
                }

                adpkennung = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), datensaetze, enableEmptyItem: true);
                spAn.Adapter = adpkennung;

                datensatz = mangel.Datensatz;
                tabelle = mangel.Tabelle;
                // The adapter shows an empty first entry, so a match in the list sits at its item
                // position plus one (item 0 becomes spinner position 1). An id not in the list
                // falls back to GetKeyPos.
                var search = datensaetze.FirstOrDefault(x => x.Id == mangel.Datensatz);
                int pos;
                if (search != null)
                    pos = adpkennung.GetItemPos(search) + 1;
                else
                    pos = adpkennung.GetKeyPos(mangel.Datensatz);
                spAn.SetSelection(pos);

                // An item with an id sets the id and the table code: 100012 for a Feuerstätte
                // entry, 100011 for a Fang. An entry without an id clears the link only if it
                // pointed to one of those two codes, so a link to any other table survives.
                spAn.ItemSelected += (object o, AdapterView.ItemSelectedEventArgs args) =>
                {
                    var selectedId = adpkennung.GetItemAtPosition(args.Position)?.Id;
                    if (selectedId != null)
                    {
                        datensatz = selectedId;
                        tabelle = adpkennung.GetItemAtPosition(args.Position).Kennung == "Feuerstätte: " ? 100012 : 100011;
                    }
                    else if (tabelle == 100011 || tabelle == 100012)
                    {
                        datensatz = null;
                        tabelle = null;
                    }
                };

                // Spinner Status
                Spinner statusSpinner = FindViewById<Spinner>(Resource.Id.statusSpinner);
                var statusList = MDConstants.GetMangelStatusList();

                adpStatus = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), statusList);

                search = statusList.FirstOrDefault(x => x.Id == mangel.Status);
                // This adapter has no empty entry, so the item position is used unchanged; an
                // unknown status selects position 1.
                pos = search != null ? adpStatus.GetItemPos(search) : 1;
                statusSpinner.Adapter = adpStatus;
                statusSpinner.SetSelection(pos);
                statusSpinner.ItemSelected += (object o, AdapterView.ItemSelectedEventArgs args) =>
                {
                    // An item without an id falls back to status 1.
                    status = (short?)adpStatus.GetItemAtPosition(args.Position)?.Id ?? 1;
                };

                DisplayFotos();                
            }
            catch (System.Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        private void DisplayFotos()
        {
            // Rebuilds the text from scratch with one photo entry per line, so repeated calls
            // don't duplicate lines.
            var fotosDisplay = FindViewById<TextView>(Resource.Id.tvAttachedFotos);
            if (fotosDisplay != null)
            {
                fotosDisplay.Text = "";
                if (mangel?.AttachedFotos != null)
                    foreach (var item in mangel.AttachedFotos)
                        fotosDisplay.Text = fotosDisplay.Text + item + "\n";
            }
        }

       protected override bool SaveChanges()
        {
            try
            {
                FrmModel.CurrentMangel.Lebensgefahr = FindViewById<CheckBox>(Resource.Id.cbLebensgefahr).Checked;
                FrmModel.CurrentMangel.Text = FindViewById<EditText>(Resource.Id.edInhalt).Text;
                FrmModel.CurrentMangel.Zusatz = FindViewById<EditText>(Resource.Id.edVorschlag).Text;
                FrmModel.CurrentMangel.Datensatz = datensatz;
                FrmModel.CurrentMangel.Tabelle = tabelle;
                FrmModel.CurrentMangel.Status = status;

                // When life is at risk, a deadline that lies after today is moved to today. An
                // earlier deadline is kept, and a missing one stays null because comparing null is
                // false. For example, a Warndatum two weeks ahead becomes today.
                if (FrmModel.CurrentMangel.Lebensgefahr && FrmModel.CurrentMangel.Warndatum > DateTime.Today)
                    FrmModel.CurrentMangel.Warndatum = DateTime.Today;

                // Post runs before the result is set and the activity finishes. If anything above
                // throws, the message is shown and false leaves the form unfinished.
                FrmModel.Post();

                var intent = new Intent();
                intent.PutExtra("Result", "Close");
                SetResult(Android.App.Result.Ok, intent);
                Finish();
                // The listener is optional and is called with null after Finish.
                SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance.ResultListener?.DoOnResult(null);
                return true;
            }
            catch (Exception e)
            {
                ctrl.DisplayMessage(e.Message, "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Error);
                return false;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Refreshes the photo list on return, for example after the photo action started by
            // BtnFotoClick.
            DisplayFotos();
        }

        private void BtnFotoClick(object sender, System.EventArgs e)
        {
            // Sends action 71 for this view with the current mangel; OnResume shows the resulting
            // photos.
            Ctrl.HandleAction(GetViewId(), 71, mangel);
        }

        private void FristSelectOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                // The picker opens on the existing deadline. Confirming writes the date onto
                // mangel at once and updates the label.
                DatePickerFragment.NewInstance(mangel.Warndatum, detail =>
                {
                    mangel.Warndatum = detail;
                    FindViewById<TextView>(Resource.Id.txFrist).Text = detail.ToString("dd.MM.yyyy");
                }).Show(SupportFragmentManager, DatePickerFragment.TagStr);
            }
            catch (System.Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        private void CbClick(object sender, EventArgs e)
        {
            try
            {
                CheckBox cbFrist = FindViewById<CheckBox>(Resource.Id.cbFrist);
                if (cbFrist.Checked)
                {
                    // Ticking the box opens the picker; unticking removes the deadline and shows
                    // "Keine Frist".
                    FristSelectOnClick(this, null);
                }
                else
                {
                    mangel.Warndatum = null;
                    FindViewById<TextView>(Resource.Id.txFrist).Text = "Keine Frist";
                }
            }
            catch (System.Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

    }
}
