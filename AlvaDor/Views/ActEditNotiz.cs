/*
 * Lets the user edit a note record: whether it is acknowledged, an optional warning date, its text
 * and the person responsible. OnCreate obtains the record, either restored from the
 * GlobalContentHolder singleton after a state save or fresh from dm.DtNotiz, and LoadEditFields
 * copies it into the widgets. The warndatum field carries the chosen date between the date picker,
 * the checkbox and the label. SaveChanges copies the widgets back through StoreRecord and hands
 * the record to DtNotiz.SaveRecord.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;

using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using AlvaDor.Engine;

namespace AlvaDor.Views
{
    [Activity(Label = "Notizen bearbeiten", Icon = "@drawable/icon")]
    public class ActEditNotiz : ActEditBase
    {
        DataModulObjekt dm;
        RecordNotiz notiz;
        /// <summary>
        /// Date loaded from the record or picked by the user; notiz only receives it in
        /// StoreRecord, and only while cbFrist is checked.
        /// </summary>
        DateTime? warndatum;
        CheckBox cbFrist;
        CheckBox cbQuittiert;
        EditText edInhalt;
        Spinner spZustaendig;
        public override int GetViewId() { return (int)(enMobileView.WvEditNotiz); }

        protected override void LoadContentView() { SetContentView(Resource.Layout.ActEditNotiz); }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AttachDialogButtons();

            dm = Ctrl.Dm.DmObjekt;
            var gHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            // A bundle carrying the "Notiz" marker written by WriteRecordToContentHolder means the
            // record being edited is taken back from the shared holder, keeping unsaved edits;
            // otherwise a fresh edit record comes from the data table.
            if (bundle != null && bundle.GetString("EditRecord") == "Notiz")
            {
                notiz = gHolder.EditRecord as RecordNotiz;
                bundle.Remove("EditRecord");
            }
            else { notiz = dm.DtNotiz.GetEditRecord(); }

            FindViewById<TextView>(Resource.Id.txFrist).Click += FristSelectOnClick;
            cbFrist = FindViewById<CheckBox>(Resource.Id.cbFrist);
            LoadEditFields();

            // Attached only after LoadEditFields, so setting cbFrist.Checked from the loaded date
            // does not fire the handler and open the date picker.
            if (cbFrist != null) { cbFrist.CheckedChange += CbFrist_CheckedChange; }
        }

        protected override void WriteRecordToContentHolder(Bundle bundle)
        {
            bundle.PutString("EditRecord", "Notiz");
            var gHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            gHolder.EditRecord = notiz;
        }

        void FristSelectOnClick(object sender, EventArgs e)
        {
            // The callback stores the picked date and calls UpdateDisplay, which shows it and
            // checks cbFrist.
            DatePickerFragment frag = DatePickerFragment.NewInstance(warndatum, datum =>
                                                                      {
                                                                          warndatum = datum;
                                                                          UpdateDisplay();
                                                                      });
            frag.Show(this.SupportFragmentManager, DatePickerFragment.TagStr);
        }

        protected void UpdateDisplay()
        {
            FindViewById<TextView>(Resource.Id.txFrist).Text = warndatum.ToFormatString("dd.MM.yyyy");
            cbFrist.Checked = warndatum.HasValue;
        }

        void CbFrist_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Unchecking drops the date and blanks the label; checking opens the picker so a date
            // can be chosen.
            if (!e.IsChecked) { warndatum = null;
                FindViewById<TextView>(Resource.Id.txFrist).Text = "";
            }
            else { FristSelectOnClick(sender, e); }
        }

        void LoadEditFields()
        {
            cbQuittiert = FindViewById<CheckBox>(Resource.Id.cbQuittiert);
            cbQuittiert.Checked = notiz.Quittiert;

            TextView tv = FindViewById<TextView>(Resource.Id.txFrist);
            warndatum = notiz.Warndatum;
            if (notiz.Warndatum.HasValue) { tv.Text = notiz.Warndatum.Value.ToString("dd.MM.yyyy"); }

            spZustaendig = FindViewById<Spinner>(Resource.Id.spZustaendig);
            // The list starts with an empty entry at index 0 and gains the record's current name
            // when it is not among the listed people, so the stored value stays selectable.
            // Example: a null Zustaendig matches the empty entry, IndexOf(null) gives -1 and
            // Math.Max selects index 0.
            var lstNames = dm.DtNotiz.Zustaendige.Select(p => p.Name).ToList();
            lstNames.Insert(0, "");
            if (!lstNames.Contains(notiz.Zustaendig ?? ""))
                lstNames.Add(notiz.Zustaendig);
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, lstNames);
            spZustaendig.Adapter = adapter;
            spZustaendig.SetSelection(Math.Max(0, lstNames.IndexOf(notiz.Zustaendig)));

            edInhalt = FindViewById<EditText>(Resource.Id.edInhalt);
            edInhalt.Text = notiz.Inhalt;

            UpdateDisplay();
        }

        protected override bool SaveChanges()
        {
            try
            {
                // Exceptions from copying or saving are shown as a message and reported as false
                // instead of being passed on.
                StoreRecord();
                dm.DtNotiz.SaveRecord(notiz);
                return true;
            }
            catch (Exception ex)
            {
                Ctrl.DisplayMessage(ex.Message, "Fehler");
                return false;
            }
        }

        protected override void StoreRecord()
        {
            notiz.Quittiert = cbQuittiert.Checked;
            notiz.Warndatum = cbFrist.Checked ? warndatum : null;
            notiz.Inhalt = edInhalt.Text;
            // The empty first spinner entry is stored as an empty string, not null.
            notiz.Zustaendig = spZustaendig.SelectedItem.ToString();
        }
    }
}
