/*
 * Lets the user pick a date range, either by stepping through ISO calendar weeks of the current
 * year or by choosing start and end dates in date pickers. On Next, it passes the range, the
 * employee name, the empty-objects checkbox and a done-only flag to Dm.AddListenAuswahl, then
 * closes. Every change to the week or to either date ends in UpdateDisplay, which clamps the end
 * date and rewrites all labels, so the date fields that DoOnNext reads always match what is shown.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using LorleVel;
using QuaneNo;
using MeldaVex.PlattformExtensions;
using View = Android.Views.View;

namespace AlvaDor.Views.CustomerOrientatedViews
{
    [Activity(Label = "Termin laden", Icon = "@drawable/icon")]
    public class ActAuswahlTermin : ActBaseMitarbeiter
    {
        /// <summary>
        /// Nur erledigte Termine anzeigen, wehn diese Variable gesetzt ist (soll sein)
        /// </summary>
        private bool erledigteTermine;
        /// <summary>
        /// Button für Aktualisierung der Kalenterwoche wird benötigt, um darzustellen welche KW Gewählt worden ist.
        /// </summary>
        private Button btnKw;

        private int kw;
        private DateTime bisDatum;
        private TextView tvBisDatum;
        private TextView tvKwDatum;
        private TextView tvKwDatumBis;
        private TextView tvVonDatum;
        private DateTime vonDatum;

        /// <summary>
        /// Setting the week replaces both dates with a seven-day span in the current year: if the
        /// first date of the week is 3 March, the end date becomes 9 March.
        /// </summary>
        public int Kw
        {
            get => kw;
            set
            {
                kw = value;
                btnKw.Text = "KW " + kw.ToString();
                vonDatum = WNExtensions.FirstDateOfIsoWeek(DateTime.Today.Year, kw);

                bisDatum = WNExtensions.FirstDateOfIsoWeek(DateTime.Today.Year, kw).AddDays(6);

                UpdateDisplay();
            }
        }

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_LISTENAUSWAHL_TERMIN;
        }
        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActTerminauswahl);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            vonDatum = DateTime.Now;
            bisDatum = DateTime.Now;
            // The field is set directly rather than through Kw, because the setter writes to btnKw
            // before that button has been found; the dates stay today-to-today until a week is
            // chosen.
            kw = DateTime.Today.GetIsoWeekOfYear();
            Mitarbeiter = Dm.GetAusfuehrenderName();

            btnKw = FindViewById<Button>(Resource.Id.btnKw);
            btnKw.Click += BtnKwClick;

            tvVonDatum = FindViewById<TextView>(Resource.Id.tvVonDatum);
            tvVonDatum.Click += VonDateSelectOnClick;

            tvKwDatum = FindViewById<TextView>(Resource.Id.lbkwDatum);
            tvKwDatumBis = FindViewById<TextView>(Resource.Id.lbkwDatumBis);

            tvBisDatum = FindViewById<TextView>(Resource.Id.tvBisDatum);
            tvBisDatum.Click += BisDateSelectOnClick;

            // The arrow buttons go through the Kw property, so each step recomputes both dates and
            // refreshes the display.
            FindViewById<Button>(Resource.Id.btnMoveLeft).Click += (o, args) =>
                   {
                       Kw--;
                   };
            FindViewById<Button>(Resource.Id.btnMoveRight).Click += (o, args) =>
                   {
                       Kw++;
                   };
            // This must run after every view lookup above, since it writes to all four text views
            // and the week button.
            UpdateDisplay();
            // If the activity was started without extras, the exception is caught and only
            // undone-or-all appointments are requested.
            try
            {
                erledigteTermine = Intent.Extras.GetBoolean("Erledigt");
            }
            catch (Exception)
            {
                erledigteTermine = false;
            }
        }


        private void BtnKwClick(object sender, EventArgs e)
        {
            // Jumps back to the current ISO week; the setter already recomputes the dates.
            Kw = DateTime.Today.GetIsoWeekOfYear();
            UpdateDisplay();
        }

        // Action-Methoden
        private void VonDateSelectOnClick(object sender, EventArgs eventArgs)
        {
            // The picker opens at the current start date; a later start date can push the end date
            // forward through the clamp in UpdateDisplay.
            var frag = DatePickerFragment.NewInstance(vonDatum, delegate (DateTime time)
            {
                vonDatum = time;
                UpdateDisplay();
            });


            frag.Show(SupportFragmentManager, DatePickerFragment.TagStr);
        }

        private void BisDateSelectOnClick(object sender, EventArgs eventArgs)
        {
            // An end date chosen before the start date does not stick, because UpdateDisplay
            // resets it to the start date.
            var frag = DatePickerFragment.NewInstance(bisDatum, delegate (DateTime time)
            {
                bisDatum = time;
                UpdateDisplay();
            });


            frag.Show(SupportFragmentManager, DatePickerFragment.TagStr);
        }

        protected override void DoOnNext()
        {
            // A missing checkbox counts as unchecked because of the null-conditional access and
            // the comparison with true.
            var bLeerobjekte = FindViewById<CheckBox>(Resource.Id.cbLeerobjekte)?.Checked == true;
            Dm.AddListenAuswahl(Mitarbeiter, vonDatum, bisDatum, bLeerobjekte, erledigteTermine);
            Finish();
        }




        void UpdateDisplay()
        {
            // Keeps the range non-empty: start 12 May with end 10 May becomes 12 May to 12 May.
            if (bisDatum < vonDatum)
                bisDatum = vonDatum;

            tvVonDatum.Text = vonDatum.ToString("ddddd, dd.MMMM yyyy");
            tvBisDatum.Text = bisDatum.ToString("ddddd, dd.MMMM yyyy");
            tvKwDatum.Text = tvVonDatum.Text;
            tvKwDatumBis.Text = tvBisDatum.Text;
            btnKw.Text = "KW " + Kw.ToString();
        }
    }
}
