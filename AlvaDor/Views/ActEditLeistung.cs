/*
 * Android activity that edits one RecordLeistung taken from the data module. It fills text fields,
 * three spinners and two rows of twelve checkboxes from the record. While the user edits, it keeps
 * spinner choices and checkbox states in private fields, with each checkbox row encoded as a
 * 'T'/'F' string. OnCreate wires the controls and picks the record, either from the singleton
 * content holder on recreation or from DtLeistung.GetEditRecord. It then calls LoadEditFields.
 * SaveChanges runs StoreRecord to copy the form and those fields back into the record, then hands
 * the record to DtLeistung.SaveRecord.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using BraneRa;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using System;
using System.Text;
using System.Globalization;
using BriteDor;

namespace AlvaDor.Views
{
    [Activity(Label = "Leistung bearbeiten ", Icon = "@drawable/icon")]
    public class ActEditLeistung : ActEditBase
    {
        /// <summary>
        /// Kennung of the chosen fuel entry. LoadEditFields seeds it from the record, the
        /// spBrennstoff handler replaces it, and StoreRecord writes it back.
        /// </summary>
        private string brennstoff;

        /// <summary>
        /// Data module object from Ctrl.Dm.DmObjekt, assigned in OnCreate before any adapter or
        /// record access. It supplies the lookup tables and the record.
        /// </summary>
        private Engine.DataModulObjekt dm;

        private string erschwernis;

        /// <summary>
        /// Unlike brennstoff and erschwernis, LoadEditFields does not assign this field. It only
        /// gets a value when spFang raises ItemSelected, and StoreRecord copies whatever it holds
        /// into Rauchfang.
        /// </summary>
        private string fang;

        /// <summary>
        /// One character per checkbox cbm1..cbm12: index 0 belongs to cbm1, 'T' means checked and
        /// 'F' unchecked.
        /// </summary>
        private string kehrung;

        /// <summary>
        /// Same encoding as kehrung, for checkboxes cbp1..cbp12.
        /// </summary>
        private string kehrungPlan;

        /// <summary>
        /// Record being edited; filled into the form by LoadEditFields and updated in place by
        /// StoreRecord.
        /// </summary>
        private RecordLeistung leistung;

        private Spinner spBrennstoff;

        private Spinner spErschwernis;

        private Spinner spFang;

        /// <summary>
        /// Used as the host id for the spinner adapters and passed to Ctrl.HandleAction when the
        /// tarif catalogue is opened.
        /// </summary>
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_EDITLEISTUNG;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActEditLeistung);
        }

        /// <summary>
        /// Adapters and handlers are set up before LoadEditFields so its SelectKey calls find
        /// populated spinners. The ItemSelected handlers are attached only after the fields are
        /// seeded.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AttachDialogButtons();
            dm = Ctrl.Dm.DmObjekt;
            FindViewById<Button>(Resource.Id.btnTarif).Click += BtnTarifClick;
            spBrennstoff = FindViewById<Spinner>(Resource.Id.spBrennstoff);
            // The ItemSelected handler below reads the Kennung of the item at the selected
            // position from this adapter.
            var adpBrennstoff = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), dm.DtLeistung.Brennstoff);
            spBrennstoff.Adapter = adpBrennstoff;
            spErschwernis = FindViewById<Spinner>(Resource.Id.spErschwernis);
            var adpErschwernis = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), dm.DtLeistung.Erschwernis);
            spErschwernis.Adapter = adpErschwernis;
            spFang = FindViewById<Spinner>(Resource.Id.spFang);
            // Unlike the other two spinners, this one lists dm.DtAnlage.Rfg and passes an extra
            // true argument, with ChangeBackgroundOnSelect turned off.
            var adpFang = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), dm.DtAnlage.Rfg, true) { ChangeBackgroundOnSelect = false };
            spFang.Adapter = adpFang;
            // All 24 checkboxes share one click handler, which finds out which box was clicked by
            // comparing references.
            base.FindViewById<CheckBox>(Resource.Id.cbm1).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm2).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm3).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm4).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm5).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm6).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm7).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm8).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm9).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm10).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm11).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbm12).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp1).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp2).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp3).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp4).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp5).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp6).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp7).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp8).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp9).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp10).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp11).Click += ActEditLeistungClick;
            base.FindViewById<CheckBox>(Resource.Id.cbp12).Click += ActEditLeistungClick;
            // The "EditRecord" marker is written by WriteRecordToContentHolder. When it says
            // "Leistung", the record object is taken back from the singleton holder and the marker
            // is removed. Only the fresh path calls GetEditRecord and LoadSelectedTarif.
            var c = SingletonProvider<GlobalContentHolder>.Instance;
            if (bundle != null && bundle.GetString("EditRecord") == "Leistung")
            {
                leistung = c.EditRecord as RecordLeistung;
                bundle.Remove("EditRecord");
            }
            else
            {
                leistung = dm.DtLeistung.GetEditRecord();
                LoadSelectedTarif(Ctrl.Dm.DmObjekt.DtLeistung.Tarif);
            }
            LoadEditFields();
            // StoreRecord reads these backing fields, not the spinners, so a selection only counts
            // once this handler has run.
            spBrennstoff.ItemSelected += delegate (object o, AdapterView.ItemSelectedEventArgs args)
            {
                brennstoff = adpBrennstoff.GetItemAtPosition(args.Position).Kennung;
            };
            spErschwernis.ItemSelected += delegate (object o, AdapterView.ItemSelectedEventArgs args)
            {
                erschwernis = adpErschwernis.GetItemAtPosition(args.Position).Kennung;
            };
            spFang.ItemSelected += delegate (object o, AdapterView.ItemSelectedEventArgs args)
            {
                fang = adpFang.GetItemAtPosition(args.Position).Kennung;
            };
        }

        /// <summary>
        /// Counterpart of the restore branch in OnCreate. The bundle gets only a marker string, and
        /// the record object itself is parked in the singleton GlobalContentHolder.
        /// </summary>
        protected override void WriteRecordToContentHolder(Bundle bundle)
        {
            bundle.PutString("EditRecord", "Leistung");
            SingletonProvider<GlobalContentHolder>.Instance.EditRecord = leistung;
        }

        /// <summary>
        /// The tarif argument only serves as a null check. When it is non-null, UebernehmeTarif is
        /// called on DtLeistung, not with this argument.
        /// </summary>
        private void LoadSelectedTarif(RecordTarif tarif)
        {
            if (tarif != null)
            {
                Ctrl.Dm.DmObjekt.DtLeistung.UebernehmeTarif();
            }
        }

        /// <summary>
        /// Rebuilds both encoded strings on every click, so a click on a cbm box still pads
        /// kehrungPlan. It relies on LoadEditFields having set both strings first, because PadRight
        /// is called on them.
        /// </summary>
        private void ActEditLeistungClick(object sender, EventArgs e)
        {
            // Padding to 12 with 'F' makes indexes 0..11 valid, for example "TTF" becomes
            // "TTFFFFFFFFFF". Characters beyond index 11 in a longer string are kept unchanged.
            StringBuilder stringBuilder = new StringBuilder(kehrung.PadRight(12, 'F'));
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }
            // Each test calls FindViewById again and compares by reference. At most one of the
            // twelve tests matches a given sender.
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm1))
            {
                stringBuilder[0] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm2))
            {
                stringBuilder[1] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm3))
            {
                stringBuilder[2] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm4))
            {
                stringBuilder[3] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm5))
            {
                stringBuilder[4] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm6))
            {
                stringBuilder[5] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm7))
            {
                stringBuilder[6] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm8))
            {
                stringBuilder[7] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm9))
            {
                stringBuilder[8] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm10))
            {
                stringBuilder[9] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm11))
            {
                stringBuilder[10] = checkBox.Checked ? 'T' : 'F';
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbm12))
            {
                stringBuilder[11] = checkBox.Checked ? 'T' : 'F';
            }
            // After any click kehrung has at least 12 characters; an empty string becomes
            // "FFFFFFFFFFFF" with the clicked position set.
            kehrung = stringBuilder.ToString();
            // Same padding and per-index update for the plan row; when the sender is a cbm box
            // this only pads kehrungPlan.
            StringBuilder stringBuilder2 = new StringBuilder(kehrungPlan.PadRight(12, 'F'));
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp1))
            {
                stringBuilder2[0] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp2))
            {
                stringBuilder2[1] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp3))
            {
                stringBuilder2[2] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp4))
            {
                stringBuilder2[3] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp5))
            {
                stringBuilder2[4] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp6))
            {
                stringBuilder2[5] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp7))
            {
                stringBuilder2[6] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp8))
            {
                stringBuilder2[7] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp9))
            {
                stringBuilder2[8] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp10))
            {
                stringBuilder2[9] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp11))
            {
                stringBuilder2[10] = (checkBox.Checked ? 'T' : 'F');
            }
            if (checkBox == FindViewById<CheckBox>(Resource.Id.cbp12))
            {
                stringBuilder2[11] = (checkBox.Checked ? 'T' : 'F');
            }
            kehrungPlan = stringBuilder2.ToString();
        }

        /// <summary>
        /// Copies the record into the form and seeds the backing fields that StoreRecord later
        /// reads.
        /// </summary>
        private void LoadEditFields()
        {
            FindViewById<Button>(Resource.Id.btnTarif).Text = (string.IsNullOrEmpty(leistung.Tarif) ? "Tarif auswählen" : leistung.Tarif);
            FindViewById<EditText>(Resource.Id.tvBezeichnung).Text = leistung.Bezeichnung;
            // Stk and Gm are shown with the current culture's ToString. StoreRecord parses them
            // back with float.Parse, which also uses the current culture.
            FindViewById<EditText>(Resource.Id.tvStk).Text = leistung.Stk.ToString();
            FindViewById<EditText>(Resource.Id.tvGm).Text = leistung.Gm.ToString();
            FindViewById<EditText>(Resource.Id.tvText).Text = leistung.Text;
            FindViewById<EditText>(Resource.Id.tvRechnungsText).Text = leistung.Rechnungstext;
            var edtPreis = FindViewById<EditText>(Resource.Id.tvPauschale);
            // When EditPreise is off, the price field is hidden and its text is never set here, so
            // StoreRecord parses whatever text the layout gives it.
            if (Ctrl.DevInfo.Config.AndroidSettings.EditPreise)
            {
                edtPreis.Visibility = ViewStates.Visible;
                if (leistung.Pauschale != null)
                {
                    // With PreiseBrutto the stored value is shown multiplied by 1.2 and formatted
                    // as currency, e.g. 50 is shown as 60. StoreRecord divides by 1.2, so 60 turns
                    // back into 50.
                    var price = Ctrl.DevInfo.Config.AndroidSettings.PreiseBrutto ? leistung.Pauschale.Value * 1.2  : leistung.Pauschale.Value;
                    FindViewById<EditText>(Resource.Id.tvPauschale).Text = $"{price:c}";
                }
                else
                {
                    FindViewById<EditText>(Resource.Id.tvPauschale).Text = "";
                }
            }
            else
            {
                edtPreis.Visibility = ViewStates.Gone;
            }
            // Seeding brennstoff and erschwernis from the record means saving without touching
            // those spinners writes the same keys back.
            brennstoff = leistung.Brennstoff;
            spBrennstoff.SelectKey(leistung.Brennstoff);
            erschwernis = leistung.Erschwernis;
            spErschwernis.SelectKey(leistung.Erschwernis);
            spFang.SelectKey(leistung.Rauchfang);
            kehrung = leistung.Kehrung;
            kehrungPlan = leistung.Kehrungplan;
            // The boxes are set only when the string has at least 12 characters; otherwise they
            // keep their layout state. Any character other than 'F' counts as checked, but the
            // click handler only ever writes 'T' or 'F'.
            if (kehrung.Length >= 12)
            {
                base.FindViewById<CheckBox>(Resource.Id.cbm1).Checked = (kehrung[0] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm2).Checked = (kehrung[1] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm3).Checked = (kehrung[2] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm4).Checked = (kehrung[3] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm5).Checked = (kehrung[4] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm6).Checked = (kehrung[5] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm7).Checked = (kehrung[6] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm8).Checked = (kehrung[7] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm9).Checked = (kehrung[8] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm10).Checked = (kehrung[9] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm11).Checked = (kehrung[10] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbm12).Checked = (kehrung[11] != 'F');
            }
            if (kehrungPlan.Length >= 12)
            {
                base.FindViewById<CheckBox>(Resource.Id.cbp1).Checked = (kehrungPlan[0] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp2).Checked = (kehrungPlan[1] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp3).Checked = (kehrungPlan[2] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp4).Checked = (kehrungPlan[3] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp5).Checked = (kehrungPlan[4] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp6).Checked = (kehrungPlan[5] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp7).Checked = (kehrungPlan[6] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp8).Checked = (kehrungPlan[7] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp9).Checked = (kehrungPlan[8] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp10).Checked = (kehrungPlan[9] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp11).Checked = (kehrungPlan[10] != 'F');
                base.FindViewById<CheckBox>(Resource.Id.cbp12).Checked = (kehrungPlan[11] != 'F');
            }
            // HidePlanleistung only affects visibility. kehrungPlan is still loaded and still
            // written back by StoreRecord when the row is hidden.
            if (!Ctrl.DevInfo.Config.AndroidSettings.HidePlanleistung)
            {
                base.FindViewById<CheckBox>(Resource.Id.cbp1).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp2).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp3).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp4).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp5).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp6).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp7).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp8).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp9).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp10).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp11).Visibility = ViewStates.Visible;
                base.FindViewById<CheckBox>(Resource.Id.cbp12).Visibility = ViewStates.Visible;
                return;
            }
            base.FindViewById<CheckBox>(Resource.Id.cbp1).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp2).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp3).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp4).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp5).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp6).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp7).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp8).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp9).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp10).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp11).Visibility = ViewStates.Gone;
            base.FindViewById<CheckBox>(Resource.Id.cbp12).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Opens the tarif catalogue through Ctrl, passing this view id, then finishes the
        /// activity. StoreRecord is not called on this path, so form text not yet copied into the
        /// record is not saved.
        /// </summary>
        private void BtnTarifClick(object sender, EventArgs e)
        {
            Ctrl.HandleAction(UnitTypeDefs.VIEW_TARIFKATALOG, GetViewId());
            Finish();
        }

        /// <summary>
        /// Any exception from StoreRecord or SaveRecord is shown in an error message titled
        /// "Fehler", and the method returns false. The record may already be partly updated,
        /// because StoreRecord assigns fields in order until one throws.
        /// </summary>
        protected override bool SaveChanges()
        {
            try
            {
                StoreRecord();
                dm.DtLeistung.SaveRecord(leistung);
                return true;
            }
            catch (Exception exception)
            {
                Ctrl.DisplayMessage(exception.Message, "Fehler", UnitTypeDefs.MessageTyp.Error);
                return false;
            }
        }

        /// <summary>
        /// Copies the form and backing fields into the record. Kehrung goes through
        /// ChangeKehrString, while Kehrungplan is assigned directly.
        /// </summary>
        protected override void StoreRecord()
        {
            leistung.Bezeichnung = FindViewById<EditText>(Resource.Id.tvBezeichnung).Text;
            leistung.Brennstoff = brennstoff;
            leistung.Erschwernis = erschwernis;
            // float.Parse throws on empty or non-numeric text. Bezeichnung, Brennstoff and
            // Erschwernis have already been assigned by then, and SaveChanges catches the
            // exception.
            leistung.Stk = float.Parse(FindViewById<EditText>(Resource.Id.tvStk).Text);
            leistung.Gm = float.Parse(FindViewById<EditText>(Resource.Id.tvGm).Text);
            leistung.ChangeKehrString(kehrung);
            leistung.Kehrungplan = kehrungPlan;
            leistung.Text = FindViewById<EditText>(Resource.Id.tvText).Text;
            leistung.Rechnungstext = FindViewById<EditText>(Resource.Id.tvRechnungsText).Text;
            // fang keeps the value from the last spFang ItemSelected event.
            leistung.Rauchfang = fang;
            var price = FindViewById<EditText>(Resource.Id.tvPauschale).Text;
            // Empty text clears Pauschale to null, as does text that neither parse attempt below
            // accepts.
            if (!string.IsNullOrEmpty(price))
            {
                // The first attempt swaps '.' for ',' and removes '€' before parsing in the
                // current culture; for example "12.50 €" becomes "12,50 ", which gives 12.5 where
                // ',' is the decimal separator. The second attempt parses the original text with
                // NumberStyles.Currency.
                if (double.TryParse(price.Replace('.', ',').Replace("€", ""), out var i) || double.TryParse(price, NumberStyles.Currency, CultureInfo.CurrentCulture, out i))
                {
                    // Inverse of the display scaling in LoadEditFields: with PreiseBrutto an entry
                    // of 60 is stored as 50.
                    leistung.Pauschale = Ctrl.DevInfo.Config.AndroidSettings.PreiseBrutto ? i / 1.2 : i;
                }
                else
                {
                    leistung.Pauschale = null;
                }
            }
            else
            {
                leistung.Pauschale = null;
            }
        }
    }
}
