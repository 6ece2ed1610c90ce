/*
 * Base screen for choosing a work list by month and by an old or new year. The month spinner
 * starts on today's month and writes each selection back into the month field. Two radio buttons
 * label the years: from October on, the pair is this year and next year, and before October it is
 * last year and this year. Changing the year selection can move the month spinner. Subclasses read
 * Monat and Jahr when they build their list selection.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor;
using System;
using LorleVel;
using AlvaDor.Views.Adapter;
using MeldaVex.DBLoader;
using BriteDor;

namespace AlvaDor.Views
{
	/// <summary>
	/// Basisklasse für Arbeitslisten fileauswahl
	/// </summary>
	[Activity(Label = "ActivityAuswahlBase")]
	public class ActAuswahlBase : ActBaseMitarbeiter
	{
		private RadioButton rbAlt;
		private RadioButton rbNeu;
		private Spinner spMonat;
		/// <summary>
		/// 1-based month (1..12), taken from spinner position plus one; stays 0 if the layout has
		/// no month spinner.
		/// </summary>
		private short monat;
		protected short Monat { get { return monat; } }

		/// <summary>
		/// In November of year Y, Neu gives Y+1 and Alt gives Y; in March of year Y, Neu gives Y
		/// and Alt gives Y-1.
		/// </summary>
		protected short Jahr
		{
			get
			{
				if (rbNeu.Checked)
				{
					if (DateTime.Today.Month >= 10)
						return (short)(DateTime.Today.Year + 1);
					return (short) DateTime.Today.Year;
				}
                if (DateTime.Today.Month >= 10)
                    return (short)(DateTime.Today.Year);
                return (short)(DateTime.Today.Year - 1);
            }
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			spMonat = FindViewById<Spinner>(Resource.Id.spMonat);
			if (spMonat != null)
			{
				spMonat.ItemSelected += SpMonatSelected;

				AdpKennung am = new AdpKennung(new AdapterHostInfo(this, this.GetViewId(), false),
									FormatHelper.Months);

				spMonat.Adapter = am;

				monat = (short)DateTime.Today.Month;
				// Spinner positions are zero-based, so month 3 selects position 2.
				spMonat.SetSelection(Monat-1);
			}
			rbAlt = FindViewById<RadioButton>(Resource.Id.rbJahrAlt);
			rbAlt.Text = DateTime.Today.Month >= 10
				? "Altes Jahr (" + DateTime.Today.Year + ")"
				: "Altes Jahr (" + (DateTime.Today.Year - 1) + ")";

			rbNeu = FindViewById<RadioButton>(Resource.Id.rbJahrNeu);

			rbNeu.Text =  DateTime.Today.Month >= 10
				? "Neues Jahr (" + (DateTime.Today.Year + 1) + ")"
				: "Neues Jahr (" + DateTime.Today.Year + ")";

			// Before October the new year is preselected; from October on the old year is.
			rbNeu.Checked = DateTime.Today.Month < 10;

			// Runs after the radio state has changed, so Jahr already reflects the new choice.
			// Example: in March with March selected, switching to the old year gives Jahr below
			// this year and month 3 below 10, so December (position 11) is selected.
			rbNeu.CheckedChange += delegate
			{
                if (Jahr < DateTime.Today.Year && Monat < 10)
                {
                    spMonat.SetSelection(11);
                    return;
                }

                if (Jahr == DateTime.Today.Year)
                {
                    if (Monat >= (DateTime.Today.Month + 2))
                    {
                        spMonat.SetSelection(DateTime.Today.Month-1);
                        return;
                    }
                }

                // Also covers the current year when the month was not moved above; January is then
                // selected.
                if (Jahr >= DateTime.Today.Year)
                {
                    if (Monat >= (DateTime.Today.Month - 2))
                    {
                        spMonat.SetSelection(0);
                        return;
                    }
                }
			};
		}

		/// <summary>
		/// Keeps Monat in step with the spinner, because the month is read from this field and not
		/// from the spinner.
		/// </summary>
		private void SpMonatSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			monat = (short)(e.Position + 1);
		}
	}
}
