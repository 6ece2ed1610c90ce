using System;

namespace LorleVel
{
	// Erweiterungen der Objektansichten: Uhrzeiten, wie die Tabellen sie führen (SMALLINT hhmm, 1430 = 14:30)
	public static partial class MhExtensions
	{
		// Uhrzeit hhmm als Zeitspanne; ohne Uhrzeit 0:00
		public static TimeSpan VonZeit2TimeSpan(this short? value)
		{
			if (value == null)
				return TimeSpan.Zero;
			return new TimeSpan(value.Value / 100, value.Value % 100, 0);
		}

		// Stunde und Minute als Uhrzeit hhmm
		public static short? Time2VonZeit(this int hours, int minutes)
		{
			return (short)(hours * 100 + minutes);
		}

		// Uhrzeit hhmm als Text "hh:mm"; ohne Uhrzeit leer
		public static string VonZeit2Str(this short? value)
		{
			if (value == null)
				return "";
			string val = value.Value.ToString("0000");
			return val.Substring(0, 2) + ":" + val.Substring(2, 2);
		}
	}
}
