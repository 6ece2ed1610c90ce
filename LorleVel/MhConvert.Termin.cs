namespace LorleVel
{
	// Uhrzeiten der Termine, wie die Tabellen sie führen (SMALLINT hhmm, 1430 = 14:30)
	public static partial class MhConvert
	{
		// Stunde und Minute als Uhrzeit hhmm
		public static short Time2VonZeit(int hour, int minute)
		{
			// Hour 14 and minute 30 give 1430.
			return (short)(hour * 100 + minute);
		}

		// Uhrzeit hhmm als Minuten seit Mitternacht; ohne Uhrzeit 0
		public static int VonZeit2Minutes(short? value)
		{
			if (value == null)
				return 0;
			// 1430 gives 14 * 60 + 30 = 870.
			return value.Value / 100 * 60 + value.Value % 100;
		}
	}
}
