using System;
using System.Globalization;

namespace LorleVel
{
	// Erweiterungen der Datenmodule (Arbeitsliste, Preise)
	public static partial class MhExtensions
	{
		// Betrag auf Cent gerundet
		public static double ToCurrency(this double value)
		{
			// Halves round away from zero: 0.125 gives 0.13, and -0.125 gives -0.13.
			return Math.Round(value, 2, MidpointRounding.AwayFromZero);
		}

		// Kalenderwoche nach ISO 8601
		public static int GetIsoWeekOfYear(this DateTime date)
		{
			return ISOWeek.GetWeekOfYear(date);
		}
	}
}
