using System;

namespace LorleVel
{
	// Ein Termin, den der Benutzer eingibt (z.B. der Nachkehrtermin bei der Unterschrift)
	public class Termin : ITermin
	{
		public DateTime? Datum { get; set; }

		/// <summary>
		/// Vonzeit is an hhmm value that ToString shows as "09:30" for 930. A missing date or time
		/// leaves extra spaces that Trim removes only at the ends.
		/// </summary>
		public short? Vonzeit { get; set; }

		public short? Biszeit { get; set; }

		public short? Zeit { get; set; }

		public string Text { get; set; }

		public string Mitarbeiter { get; set; }

		// als Text: Datum, Uhrzeit und Text des Termins (z.B. der Nachkehrtermin der Unterschrift)
		public override string ToString() => $"{Datum:dd.MM.yyyy} {Vonzeit.VonZeit2Str()} {Text}".Trim();
	}
}
