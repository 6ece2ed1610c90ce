/*
 * Base screen for creating and editing an appointment. The user chooses an employee, a date and
 * optional from and to times. The date defaults to tomorrow, and a time whose hour is 0 counts as
 * not set. Picker callbacks update the date and time properties and refresh the buttons.
 * Subclasses call InternalSaveTime to copy the values into an ITermin.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AlvaDor;
using LorleVel;
using AlvaDor.Views.Adapter;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using BriteDor;

namespace AlvaDor.Views
{
	/// <summary>
	/// Basis für Editieren & Anlegen
	/// Datum, Uhrzeit 
	/// 
	/// Auswahl Karteikarte
	/// </summary>
	[Activity(Label = "Termin bearbeiten", Icon = "@drawable/icon")]
	public class ActEditTerminBasis : ActEditBase
	{
		private AdpKennung aas;
		private string mitarbeiter;

		private Button btnDatum;

		private Spinner spMitarbeiter;
		protected DateTime Datum { get; set; }
		protected DateTime VonZeit { get; set; }
		protected DateTime BisZeit { get; set; }

		/// <summary>
		/// The setter also moves the spinner to the matching entry, so it needs the adapter and the
		/// spinner to exist first.
		/// </summary>
		protected String Mitarbeiter
		{
			get { return mitarbeiter; }

			set
			{
				mitarbeiter = value;
				int pos = aas.GetKennungPosition(value);
				spMitarbeiter.SetSelection(pos);
			}
		}
		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_EDITTERMIN;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActEditTermin);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			AttachDialogButtons();

			spMitarbeiter = FindViewById<Spinner>(Resource.Id.spMitarbeiter);
			spMitarbeiter.ItemSelected += SpMitarbeiterSelected;

			aas = new AdpKennung(new AdapterHostInfo(this, this.GetViewId(), false),
								Ctrl.Dm.Mitarbeiter, true);

			spMitarbeiter.Adapter = aas;
			// Preselects the employee who is carrying out the work.
			Mitarbeiter = Ctrl.Dm.GetAusfuehrenderKennung();

			btnDatum = FindViewById<Button>(Resource.Id.btnDatum);

			Datum = DateTime.Now.Date.AddDays(1);
			// VonZeit is left at its default value, so its hour is 0 and the button starts with
			// the placeholder text.
			BisZeit = Datum.Date;

			btnDatum.Click += VonDateSelectOnClick;
			btnDatum.Focusable = false;

			var btnZeit= FindViewById<Button>(Resource.Id.btnZeit);
			if (btnZeit != null)
			{
				btnZeit.Click += TimeSelectClick;
				btnZeit.Focusable = false;
			}
			Button btnBisZeit = FindViewById<Button>(Resource.Id.btnBisZeit);
			if (btnBisZeit != null)
			{
				btnBisZeit.Click += BisZeitSelectClick;
				btnBisZeit.Focusable = false;
			}
			UpdateDisplay();
		}

		private void TimeSelectClick(object sender, EventArgs e)
		{
			// Datum holds a date only, so the picker normally opens at 0:00.
			TimePickerFragment frag = TimePickerFragment.NewInstance(Datum.TimeOfDay, delegate (TimeSpan time)
			{
				VonZeit = Datum.Date.Add(time);
				UpdateDisplay();
			});
			frag.Show(SupportFragmentManager, TimePickerFragment.TagStr);
		}

		private void BisZeitSelectClick(object sender, EventArgs e)
		{
			TimePickerFragment frag = TimePickerFragment.NewInstance(Datum.TimeOfDay, delegate (TimeSpan time)
			{
				BisZeit = Datum.Date.Add(time);
				UpdateDisplay();
			});
			frag.Show(SupportFragmentManager, TimePickerFragment.TagStr);
		}

		/// <summary>
		/// Moves both times onto the new date and keeps their hour and minute. For example, a
		/// VonZeit of 14:30 becomes the new date plus 870 minutes.
		/// </summary>
		private void VonDateSelectOnClick(object sender, EventArgs eventArgs)
		{
			DatePickerFragment frag = DatePickerFragment.NewInstance(Datum, delegate (DateTime time)
			{
				Datum = time;
				VonZeit = Datum.AddMinutes(VonZeit.Hour*60 + VonZeit.Minute);
				BisZeit = Datum.AddMinutes(BisZeit.Hour*60 + BisZeit.Minute);
				UpdateDisplay();
			});
			frag.Show(SupportFragmentManager, DatePickerFragment.TagStr);
		}

		private void SpMitarbeiterSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			mitarbeiter = aas.GetItemAtPosition(e.Position).Kennung;
		}

		/// <summary>
		/// Times are shown as H:mm, for example 9:05. An hour of 0 shows the placeholder, so times
		/// between 0:00 and 0:59 look unset.
		/// </summary>
		protected void UpdateDisplay()
		{
			btnDatum.Text = Datum.ToString("dd.MM.yyyy");

			var btnVonZeit = FindViewById<Button>(Resource.Id.btnZeit);
			if (VonZeit.Hour == 0)
				btnVonZeit.Text = "Von Uhrzeit";
			else
			{
				string von = String.Format("{0}:{1}", VonZeit.Hour, VonZeit.Minute.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'));
				btnVonZeit.Text = von;
			}

			var btnBisZeit = FindViewById<Button>(Resource.Id.btnBisZeit);
			if (btnBisZeit != null)
			{
				if (BisZeit.Hour == 0)
					btnBisZeit.Text = "Bis Uhrzeit";
				else
				{
					string von = String.Format("{0}:{1}", BisZeit.Hour, BisZeit.Minute.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'));
					btnBisZeit.Text = von;
				}
			}

			var cbFix = FindViewById<CheckBox>(Resource.Id.cbFix);
			if (cbFix!=null)
			{
				// The fixed-time checkbox is offered only once a from or to time has been set.
				cbFix.Visibility = VonZeit.Hour>0 || BisZeit.Hour>0 ? ViewStates.Visible : ViewStates.Invisible;
			}
		}

		/// <summary>
		/// If the appointment is fixed, Datum takes the full from time; otherwise it takes the bare
		/// date.
		/// </summary>
		protected void InternalSaveTime(ITermin tm)
		{
			var cbFix = FindViewById<CheckBox>(Resource.Id.cbFix);
			bool isFix = cbFix != null && cbFix.Checked;

            tm.Datum = isFix ? VonZeit : Datum;
            tm.Vonzeit = MhConvert.Time2VonZeit(VonZeit.Hour, VonZeit.Minute);
            tm.Biszeit = MhConvert.Time2VonZeit(BisZeit.Hour, BisZeit.Minute);

            // The duration is set only for fixed appointments where the to hour is not earlier
            // than the from hour. For example, 9:15 to 10:45 gives 90. Otherwise the existing Zeit
            // is kept.
            if (isFix && BisZeit.Hour >= VonZeit.Hour)
            {
                tm.Zeit = (short)BisZeit.Subtract(VonZeit).TotalMinutes;
            }

			// The same hour with an earlier end minute, such as 10:30 to 10:15, gives -15, and
			// this clears the duration.
			if (tm.Zeit<0)
				tm.Zeit = null;
        }

	}
}
