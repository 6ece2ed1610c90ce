using System;
using System.Collections.Generic;
using QuaneNo.Records;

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
			// 1430 gives 14:30:00.
			return new TimeSpan(value.Value / 100, value.Value % 100, 0);
		}

		// Stunde und Minute als Uhrzeit hhmm
		public static short? Time2VonZeit(this int hours, int minutes)
		{
			return MhConvert.Time2VonZeit(hours, minutes);
		}

		// Uhrzeit hhmm als Text "hh:mm"; ohne Uhrzeit leer
		public static string VonZeit2Str(this short? value)
		{
			if (value == null)
				return "";
			// Padded to four digits, so 930 becomes "0930" and shows as "09:30".
			string val = value.Value.ToString("0000");
			return val.Substring(0, 2) + ":" + val.Substring(2, 2);
		}

		// wählbare Nummer (nur Ziffern, "+" als "00"); leer, wenn keine Ziffern
		public static string ToPhoneNumber(this string value)
		{
			return RecPerson.ToTel(null, value) ?? "";
		}

		// die angegebenen Telefonnummern der Person (Tel1 bis Tel3, mit ihrer Vorwahl)
		public static List<RecordTelNr> GetTelList(this RecPerson person)
		{
			var list = new List<RecordTelNr>();
			string[] nummern = { person.Tel1, person.Tel2, person.Tel3 };
			for (int i = 0; i < nummern.Length; i++)
			{
				if (!string.IsNullOrWhiteSpace(nummern[i]))
					list.Add(new RecordTelNr { Telefon = nummern[i], Vorwahl = person.Vorwahl, Name = "Telefon " + (i + 1), Art = "TEL" + (i + 1) });
			}
			return list;
		}
	}
}
