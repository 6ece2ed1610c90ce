/*
 * Header for a check. The user picks a party and an object type, enters two texts and sets a start
 * time, with presets taken from the DtEvidenz edit record. The fields beginnZeit, partei and
 * objekttyp are filled by the event handlers and read by SaveChanges. DoOnNext has three paths:
 * the first time, it opens the record's form automatically and marks the record; after that, it
 * runs Anlagenwechsel; otherwise, it saves the inputs and starts the next activity for a result.
 * OnCreateView has to run before DoOnNext, because SaveChanges reads the views that FillSpinner
 * stores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using BriteDor;
using PDF.Engine;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using AlvaDor.Views.Helper;
using AlvaDor.Views.Adapter;

namespace AlvaDor.Views 
{
    public class FragmentUeberpruefungHeader : FragmentBase
    {
        private AdpKennung adpObjekttyp;
        private AdpKennungPartei adpPartei;
        /// <summary>
        /// Time of day; TimeSpan.Zero means no start time and is shown as "keine Beginnzeit".
        /// </summary>
        private TimeSpan beginnZeit;
        private string objekttyp;
        private RecordPartei partei;
        private EditText tvAnwesend;
        private Button tvBeginnzeit;

        private AutoCompleteTextView tvSachverst;
        protected override int GetViewId()
        {
            return (int)Q3ViewId.ACT_UBERPRUEFUNG_HEAD;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View vw = InflateView(inflater, container);
            FillSpinner(vw);
            return vw;
        }

        /// <summary>
        /// Virtual hook for the layout. This base version passes true for attaching to the
        /// container; FragmentUeberpruefung overrides it with false.
        /// </summary>
        protected virtual View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.FragUeberpruefungHeader, container, true);
        }

        #region private functions

        private void FillSpinner(View vw)
        {
            tvSachverst = vw.FindViewById<AutoCompleteTextView>(Resource.Id.tvSachverst);
            AdpActv sAdp = new AdpActv(Activity, Ctrl.Dm.GetEingabeAuswahl((int)EingabeAuswahlTyp.Schornsteinfeger).ToArray());
            // With threshold 1, suggestions appear after the first typed character.
            tvSachverst.Threshold = 1;
            tvSachverst.Adapter = sAdp;

            tvAnwesend = vw.FindViewById<EditText>(Resource.Id.tvAnwesend);
            tvBeginnzeit = vw.FindViewById<Button>(Resource.Id.btnZeit);
            tvBeginnzeit.Click += TimeSelectClick;

            Spinner sp = vw.FindViewById<Spinner>(Resource.Id.spUbPartei);
            sp.ItemSelected += SpParteiSelected;
            adpPartei = new AdpKennungPartei(new AdapterHostInfo(Activity, GetViewId(), IsDetailFragment), Ctrl.Dm.DmObjekt.DtMangel.Parteien, true);
            sp.Adapter = adpPartei;

            Spinner spo = vw.FindViewById<Spinner>(Resource.Id.spUbObjekttyp);
            adpObjekttyp = new AdpKennung(new AdapterHostInfo(Activity, GetViewId(), IsDetailFragment), Ctrl.Dm.DmObjekt.DtObjekt.Objekttypen, true);
            // objekttyp stays null until the spinner raises ItemSelected.
            spo.ItemSelected += (o, e) => objekttyp = adpObjekttyp.GetItemAtPosition(e.Position).Name;
            spo.Adapter = adpObjekttyp;

            IRecTermin record = Ctrl.Dm.DmObjekt.DtEvidenz.GetEditRecord();
            if (record != null)
            {
                // Clamps the preset time to the window from two hours before now up to now. With
                // now at 10:00, 07:30 and 11:00 both become 10:00, while 09:15 is kept. Before
                // 02:00 the lower bound is negative, so a null Datum stays Zero.
                beginnZeit = record.Datum?.TimeOfDay ?? TimeSpan.Zero;
                if (beginnZeit > DateTime.Now.TimeOfDay)
                    beginnZeit = DateTime.Now.TimeOfDay;
                if (beginnZeit < DateTime.Now.TimeOfDay.Subtract(new TimeSpan(2, 0, 0)))
                    beginnZeit = DateTime.Now.TimeOfDay;

                tvBeginnzeit.Text = beginnZeit == TimeSpan.Zero
                    ? "keine Beginnzeit"
                    : beginnZeit.ToString("hh\\:mm");

                vw.FindViewById<TextView>(Resource.Id.tvUbArt).Text = record.TextTermintyp;

                int pos = adpPartei.GetPosForId(record.Parteiid);
                sp.SetSelection(pos);

                // Requires Objekt[0] to exist; the object type is preselected from it.
                pos = adpObjekttyp.GetNamePos(Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Objekttyp);
                spo.SetSelection(pos);
            }
        }

        private void TimeSelectClick(object sender, EventArgs e)
        {
            TimePickerFragment.NewInstance(beginnZeit, (time) =>
            {
                // A picked time is capped at now, but unlike the preset it has no two-hour lower
                // limit.
                beginnZeit = (time > DateTime.Now.TimeOfDay
                    ? DateTime.Now.TimeOfDay
                    : time);

                tvBeginnzeit.Text = beginnZeit == TimeSpan.Zero
                    ? "keine Beginnzeit"
                    : beginnZeit.ToString("hh\\:mm");
            }).Show(Activity.SupportFragmentManager, TimePickerFragment.TagStr);
        }

        private void SpParteiSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The party comes from the adapter position, and tvAnwesend is only prefilled while
            // empty, so text the user typed is kept.
            partei = adpPartei[e.Position];
            if(string.IsNullOrEmpty(tvAnwesend.Text))
                tvAnwesend.Text = partei?.Titelname;
        }

        #endregion private functions

        #region overrides

        protected override bool DoOnNext(int subtype)
        {
            IRecTermin record = Ctrl.Dm.DmObjekt.DtEvidenz.GetEditRecord();

            // The form path needs a non-empty Formular, the auto-open setting and AuxilaryData
            // still null; if the file is missing under DataPath/FRM, control falls through to the
            // normal save.
            if (!string.IsNullOrEmpty(record?.Formular) && Ctrl.DevInfo.Config.AndroidSettings.FormulareAutomatischOeffnen && record.AuxilaryData == null)
            {
                if (File.Exists(Path.Combine(Ctrl.DevInfo.Config.DataPath, "FRM", record.Formular)))
                {
                    FrmLauncher frmLauncher = new FrmLauncher(Ctrl, Activity, false, new List<IRecBase>() { record, Ctrl.Dm.DmObjekt.MasterRecord});
                    frmLauncher.StartFormular(record.Formular, new BefundParams(Ctrl, record));
                    // Marking the record sends the next DoOnNext call into the Anlagenwechsel
                    // branch.
                    record.AuxilaryData = true; // Formular schon gestartet
                    return true;
                }
            }
            else if(true.Equals(record?.AuxilaryData))
            {
                // This path skips SaveChanges and continues with ACT_UBERPRUEFUNG, subtype 0.
                Ctrl.HandleAction((int)ControllerMethodes.Anlagenwechsel, record);
                Ctrl.DoNext((int)Q3ViewId.ACT_UBERPRUEFUNG, 0);
                return true;
            }

            // Normale Weiterarbeit
            SaveChanges();
            // Inputs are saved before starting the activity with the Ueberpruefung request code
            // and 706.
            return Ctrl.StartForResult(Activity, this, (int)ActivityRequestCodes.Ueberpruefung, 706);
        }

        /// <summary>
        /// Parameterless overload that uses subtype 0.
        /// </summary>
        public bool DoOnNext()
        {
            return DoOnNext(0);
        }

        private void SaveChanges()
        {
            // Without a Durchfuehrung record for the current edit record, nothing is written.
            RecordTerminErledigt erledigt = Ctrl.Dm.DmObjekt.DtEvidenz.GetDurchfuehrung(Ctrl.Dm.DmObjekt.DtEvidenz.GetEditRecord());
            if (erledigt != null)
            {
                erledigt.StartZeit = beginnZeit;
                erledigt.Ztext = tvSachverst.Text;
                erledigt.Bemerkung = tvAnwesend.Text;
                // partei and objekttyp may still be null if their spinners never raised a
                // selection.
                Ctrl.Dm.DmObjekt.DtMangel.PrepareUeberpruefung(erledigt, partei, objekttyp);
            }
        }

        protected override bool DoOnSwipeRight(View view)
        {
            // A right swipe finishes the host activity without saving.
            Activity.Finish();
            return true;
        }

        #endregion overrides
    }
}
