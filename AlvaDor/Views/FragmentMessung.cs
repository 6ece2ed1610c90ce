/*
 * Shows the record returned by dm.DtAnlage.GetEditRecord() in a detail view, with a date and a
 * contact picker, and on "next" either opens a configured form or starts the standard flow through
 * Ctrl.DoNext. The datum field is shared state: OnCreateView presets it, OnDateSet changes it, and
 * UpdateDisplay and ShowDialog read it. OnCreate must run before OnCreateView because it stores
 * dm, which every later method reads.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using System;
using BriteDor;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;
using PDF.Engine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using ValreVio;
using System.Collections.Generic;
using AlvaDor.Engine;
using AlvaDor.Views.Helper;
using AlvaDor.Views.Adapter;
using QuaneNo.Records;
using QuaneNo.Base;

namespace AlvaDor.Views
{
    public class FragmentMessung : FragmentBase
    {
        private DataModulObjekt dm;

        private Spinner spPrueferNr;
        private TextView tvDatum;
        /// <summary>
        /// Date shown in tvDatum and used to preselect the DatePickerDialog.
        /// </summary>
        private DateTime datum;

        protected override int GetViewId()
        {
            return (int) Q3ViewId.ACT_HD_MESSUNG;
        }

        public static FragmentMessung NewInstance()
        {
            // IsDetailFragment is true here and is passed on to the contact adapter's
            // AdapterHostInfo.
            return new FragmentMessung { Arguments = new Bundle(), IsDetailFragment = true };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;

            dm = Ctrl.Dm.DmObjekt;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.ActMessung, container, false);

            RelativeLayout rlAnkunft = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            rlAnkunft.SetOnTouchListener(this);

            // Fallback value, kept when no edit record exists.
            datum = DateTime.Now.Date;

            RecordKessel kessel = dm.DtAnlage.GetEditRecord();
            if (kessel != null)
            {
                view.FindViewById<TextView>(Resource.Id.txFeNr).Text = kessel.Bezeichnung;
                // Example: Typbezeichnung "X" with VerwendeteAnlagenNummer "7" gives "X (7)"; an
                // empty or null number gives just "X".
                view.FindViewById<TextView>(Resource.Id.txFeBezeichnung).Text = kessel.Typbezeichnung + (string.IsNullOrEmpty(kessel.VerwendeteAnlagenNummer) ? "" : " (" + kessel.VerwendeteAnlagenNummer + ")");
                view.FindViewById<TextView>(Resource.Id.txFeMessung).Text = kessel.LetzteMessung?.ToString("dd.MM.yyyy") ?? "";

                // Null checks are needed because a layout may lack these optional views; the three
                // fields above are written without a check.
                TextView sv = view.FindViewById<TextView>(Resource.Id.txFeHersteller);
                if (sv != null)
                    sv.Text = kessel.Kesselhersteller;

                sv = view.FindViewById<TextView>(Resource.Id.txFeType);
                if (sv != null)
                    sv.Text = kessel.W_type;

                sv = view.FindViewById<TextView>(Resource.Id.txFeBaujahr);
                if (sv != null)
                    sv.Text = kessel.W_baujahr.ToString();

                sv = view.FindViewById<TextView>(Resource.Id.txFeKw);
                // A null Nennleistung_max gives an empty text; otherwise the unit is appended with
                // no space, e.g. 24 gives "24kW".
                if (sv != null)
                    sv.Text = kessel.Nennleistung_max == null ? "" : kessel.Nennleistung_max.ToString() + "kW";

                sv = view.FindViewById<TextView>(Resource.Id.txFeBrennstoff);
                if (sv != null)
                    sv.Text = kessel.Brennstofftyp;

                sv = view.FindViewById<TextView>(Resource.Id.txFeAnlNr);
                if (sv != null)
                    sv.Text = kessel.Anlnr;

                sv = view.FindViewById<TextView>(Resource.Id.txFeTuer);
                if (sv != null)
                    sv.Text = kessel.Partei?.StiegeGeschossTuer;

                sv = view.FindViewById<TextView>(Resource.Id.txFeParteiname);
                if (sv != null)
                    sv.Text = kessel.Benutzer?.Titelname;

                sv = view.FindViewById<TextView>(Resource.Id.txFeLage);
                if (sv != null)
                    sv.Text = kessel.W_lage;

                // Uses the last measurement only if it lies within the past 12 months; otherwise
                // today. A measurement 14 months back is replaced by today, while one 3 months
                // back is kept.
                datum = (kessel.LetzteMessung ?? DateTime.Now.Date);
                if (datum < DateTime.Now.AddMonths(-12))
                    datum = DateTime.Now.Date;

                spPrueferNr = view.FindViewById<Spinner>(Resource.Id.spPruefer);
                AdpAdressbuch adp = new AdpAdressbuch(new AdapterHostInfo(Activity, GetViewId(), IsDetailFragment), Ctrl.Dm.DmObjekt.DtAnlage.KontaktNachTyp("Prüfer"), false);
                spPrueferNr.Adapter = adp;
                // Binds the spinner with the current kessel.Pruefername and a setter lambda that
                // writes the chosen string back into kessel.Pruefername.
                spPrueferNr.AdapterSetter<EVwAdrbuch>(adp, s => kessel.Pruefername = s, kessel.Pruefername);
            }
            else
            {
                // Without an edit record the host activity is finished, but the view is still
                // built and returned below.
                Activity.Finish();
            }

            tvDatum = view.FindViewById<TextView>(Resource.Id.tvDatum);
            tvDatum.Click += (sender, e) => ShowDialog();

            UpdateDisplay();

            return view;
        }

        private void UpdateDisplay()
        {
            // The edit record is fetched again on each call, and the label is only written while a
            // record exists.
            RecordKessel kessel = dm.DtAnlage.GetEditRecord();
            if (kessel != null)
            {
                tvDatum.Text = datum.ToString("dd.MM.yyyy");
            }
        }

       private void ShowDialog()
       {
           // DatePickerDialog takes zero-based months, so a datum in March (3) opens at month
           // index 2.
           DatePickerDialog dialog = new DatePickerDialog(Activity, OnDateSet, datum.Year, datum.Month - 1, datum.Day);
           dialog.Show();
       }

       private void OnDateSet(object sender, Android.App.DatePickerDialog.DateSetEventArgs e)
       {
           // Variable "datum" kann nicht per "ref" übergeben werden.
           datum = e.Date;
           UpdateDisplay();
        }

       protected override bool DoOnNext(int subTyp)
        {
            // A non-empty MaskeMessung setting selects the form path; a null or empty one selects
            // the standard flow.
            string messmaske = Ctrl.DevInfo.Config.AndroidSettings.MaskeMessung;

            if (!string.IsNullOrEmpty(messmaske))
            {
                // The launcher gets the master record as its only record, with BefundParams built
                // from the current edit record.
                FrmLauncher frmLauncher = new FrmLauncher(Ctrl, Activity, false, new List<IRecBase>() {Ctrl.Dm.DmObjekt.MasterRecord});
                frmLauncher.StartFormular(messmaske, new BefundParams(Ctrl, Ctrl.Dm.DmObjekt.DtAnlage.GetEditRecord()));
            }
            else
            {
                StartStandardMessung();
            }
            return true;
        }

        protected void StartStandardMessung()
        {
            // The emission is created before the flags are set and before DoNext is called.
            Ctrl.Dm.DmObjekt.DtAnlage.CreateEmission();

            Dictionary<string, int> dc = new Dictionary<string, int>();
            // Flags are passed as 0/1 ints: "tablet" comes from the isTablet resource, while "Neu"
            // and "UseFields" are always 1.
            dc.Add("tablet", Resources.GetBoolean(Resource.Boolean.isTablet) ? 1 : 0);
            dc.Add("Neu", 1);
            dc.Add("UseFields", 1);
            Ctrl.ExchangeObject = dc;

            // Continues with this fragment's own view id ACT_HD_MESSUNG and subtype 0.
            Ctrl.DoNext((int)Q3ViewId.ACT_HD_MESSUNG, 0);
        }

        protected override bool DoOnSwipeRight(View view)
        {
            // A right swipe closes the host activity and reports the gesture as handled.
            Activity.Finish();
            return true;
        }
    }
}
