/*
 * Holds one work-list selection: its type, employee, a from/to range kept as objects, month, year
 * and search text. The type decides three display texts: Listentitel for a tab, Text for a list
 * view, and ToString, which ISelectable also returns as key and name. MoveLeft and MoveRight shift
 * day and date-range lists. Checked raises OnCheckedChanged only when the value really changes.
 * Suchliste is left out of binary and XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine
{
	/// <summary>
	/// Parameter zur weiteren Bearbeitung der Terminlisten
	/// </summary>
	[Serializable]
	public class ListenParameter : ISelectable
	{
		public ListenParameter()
		{
		}

		/// <summary>
		/// Aus welcher Auswahl kommt dieser Listeneintrag
		/// </summary>
		public ListenTyp Typ { get; set; }

		/// <summary>
		/// Ist die Arbeitsliste checked?
		/// </summary>
		bool isChecked;

        /// <summary>
		/// Welcher Techniker wird angezeigt
		/// </summary>
		public string Mitarbeiter { get; set; }
        public string MitarbeiterName { get; set; }

        /// <summary>
        /// Wird von bis gefiltert?
        /// </summary>

		public object Von { get; set; }
		public object Bis { get; set; }

		private List<string> smsliste;

		short monat;
		/// <summary>
		/// For ResteWY and Suche the current month is returned and any stored month is ignored.
		/// </summary>
		public short Monat
		{
			get
			{
				if (Typ==ListenTyp.ResteWY || Typ==ListenTyp.Suche)
					return (short)DateTime.Today.Month;
				return monat;
			}
			set => monat = value;
		}
		short? jahr;
		public short Jahr
		{
			// An unset year falls back to the current year. Monat has no such fallback and stays 0
			// until set.
			get => jahr ?? (short)DateTime.Today.Year;
			set => jahr = value;
		}
		public bool LeerObjekte { get; set; }
		public string Suchtext { get; set; }

		public List<string> Smsliste => smsliste ?? (smsliste = new List<string>());

		#region suchliste
		[NonSerialized]
		RecordList<RecordArbeitsliste> suchliste;
		/// <summary>
		/// da diese Liste evtl noch ergänzt wird, muss nicht alles angezeigt werden
		/// </summary>
		[XmlIgnore]
		public RecordList<RecordArbeitsliste> Suchliste => suchliste ?? (suchliste = new RecordList<RecordArbeitsliste>());

		#endregion suchliste

		/// <summary>
		/// Ist die Arbeitsliste checked?
		/// </summary>
		public bool Checked
		{
			get => isChecked;
			set
			{
				// The handler is taken only when the value differs and is invoked after the field
				// changes, so handlers read the new state. Setting the same value raises nothing.
				CheckedChangedEventHandler evchk = isChecked != value ? OnCheckedChanged : null;
				isChecked = value;
				evchk?.Invoke(this, new CheckedChangedEventArgs(value));
			}
		}

		/// <summary>
		/// Titel dieser Liste auf der Tab links
		/// </summary>
		public string Listentitel
		{
			get
			{
				switch (Typ)
				{
					case ListenTyp.Resttag:
						return DateTime.Today.ToString("ddd, dd.MM.");
					case ListenTyp.Zeit:
					case ListenTyp.AktivWY:
						var a = Von as DateTime?;
						var b = Bis as DateTime?;
						// If either bound is null or not a DateTime, the title is "Datum", with
						// "D:" in front for AktivWY.
						if (a != null && b != null)
						{
							if (a.Value.Equals(b.Value))
								return (Typ==ListenTyp.AktivWY ? "D:" : "") + a.Value.ToString("ddd, dd.MM.");

							// A range from Monday to Friday, Saturday or Sunday is shown as the
							// ISO week of its start, e.g. "KW 10". Other ranges show both dates.
							if (a.Value.DayOfWeek == DayOfWeek.Monday &&
								(b.Value.DayOfWeek == DayOfWeek.Friday || b.Value.DayOfWeek == DayOfWeek.Saturday || b.Value.DayOfWeek == DayOfWeek.Sunday))
								return (Typ==ListenTyp.AktivWY ? "D:" : "") + "KW " + a.Value.GetIsoWeekOfYear().ToString();
							return (Typ==ListenTyp.AktivWY ? "D:" : "") + a.Value.ToString("ddd, dd.MM.") + "-" + b.Value.ToString("ddd, dd.MM.");
						}
						return (Typ==ListenTyp.AktivWY ? "D:" : "") + "Datum";

					case ListenTyp.Route:
						return Bis.ToString();

					case ListenTyp.ResteWY:
						return "Reste";
					case ListenTyp.Strasse:
						return Bis.ToString();

					case ListenTyp.FacilityPool:
						return "Objektpool";
					case ListenTyp.Suche:
						return "Suche";
					case ListenTyp.Auswahl:
						return "Auswahl";
				}
				// Types without a case, such as Objekte or Kehrbuch, fall back to "Von-Bis".
				return $"{Von}-{Bis}";
			}
		}

		/// <summary>
		/// Text dieser Liste in der ListView
		/// </summary>
		public string Text
		{
			get
			{
				switch (Typ)
				{
					case ListenTyp.Resttag:
						return DateTime.Now.ToString("dddd, dd.MM.yyyy");
					case ListenTyp.Zeit:
					case ListenTyp.AktivWY:
						// Equals compares the boxed values; the casts below expect both bounds to
						// hold DateTime values.
						if (Equals(Von, Bis))
							return ((DateTime)Von).ToString("dddd, dd.MM");

						return $"{((DateTime)Von).ToString("dd.MM")}-{((DateTime)Bis).ToString("dd.MM")}";

					case ListenTyp.Route:
						return Bis?.ToString();

					case ListenTyp.ResteWY:
						return "Resthäuser";
					case ListenTyp.Suche:
						return Suchtext;
					case ListenTyp.Strasse:
						return Bis?.ToString();

					case ListenTyp.Kehrbuch:
						return Von?.ToString();
					case ListenTyp.Auswahl:
						return Suchtext;
				}

				// For types without a case, equal bounds show one value and different bounds show
				// "Von-Bis".
				if (Equals(Von, Bis))
					return Von.ToString();

				return $"{Von}-{Bis}";
			}
		}

		#region ISelectable

		/// <summary>
		/// Key and name are both the ToString text, so two lists with the same type, month and year
		/// have equal keys.
		/// </summary>
		public object GetKey()
		{
			return ToString();
		}
		public object GetName()
		{
			return ToString();
		}
		#endregion ISelectable

		public event CheckedChangedEventHandler OnCheckedChanged;

		public class CheckedChangedEventArgs : EventArgs
		{
			public CheckedChangedEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}
			public bool IsChecked { get; }
		}

		public delegate void CheckedChangedEventHandler(object sender, CheckedChangedEventArgs e);

		public override string ToString()
		{
			switch (Typ)
			{
				case ListenTyp.Resttag:
					return "Tagesarbeit";
				case ListenTyp.Zeit:
					if (!Equals(Von, Bis))
						return "Zeitraum";
					return "Termin";
				case ListenTyp.Objekte:
					// The month name comes from the current culture.
					return $"Objektnummer {System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Monat)} {Jahr}";
				case ListenTyp.Kehrbuch:
					return $"Kehrbuch {System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Monat)} {Jahr}";
				case ListenTyp.Route:
					return $"Route {System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Monat)} {Jahr}";

				case ListenTyp.ResteWY:
					return $"Reste";
				case ListenTyp.Strasse:
					return $"Strasse {System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Monat)} {Jahr}";

				case ListenTyp.FacilityPool:
					return $"Objektpool {System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Monat)} {Jahr}";
				case ListenTyp.Suche:
					return "Suche";
				case ListenTyp.Auswahl:
					return "Auswahl";
				case ListenTyp.AktivWY:
					if (!Equals(Von, Bis))
						return "Zeitraum";
					return "Durchgeführt";
			}
			return "";
		}

		public void MoveLeft()
		{
			MoveUpDown(false);
		}

		public void MoveRight()
		{
			MoveUpDown(true);
		}

		void MoveUpDown(bool up)
        {
            // bs is +1 for MoveRight and -1 for MoveLeft.
            int bs = up ? 1 : -1;
            switch (Typ)
			{
                // A Resttag list becomes a one-day Zeit list for tomorrow or yesterday.
                case ListenTyp.Resttag:
                    Typ = ListenTyp.Zeit;
                    Von = DateTime.Today.AddDays(bs);
                    Bis = DateTime.Today.AddDays(bs);
                    break;
                case ListenTyp.Zeit:
                case ListenTyp.AktivWY:
                    var a = Von as DateTime?;
                    var b = Bis as DateTime?;
                    if (a != null && b != null)
                    {
                        // The inclusive day count is the step, and spans of five days or more step
                        // a whole week. Monday–Friday gives 4+1=5, so the step is 7 and the list
                        // moves to the next Monday–Friday. A single day gives 1, and a three-day
                        // span moves 3 days. Other types are not changed.
                        int r = (b.Value - a.Value).Days + 1;
                        if (r >= 5)
                            r = 7;
                        r *= bs;
                        Von = a.Value.AddDays(r);
                        Bis = b.Value.AddDays(r);
                    }
                    break;
            }
        }
	}
}
