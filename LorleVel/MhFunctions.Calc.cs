namespace LorleVel
{
	// Hilfsfunktionen der Preis- und Emissionsberechnung
	public static partial class MhFunctions
	{
		// setzt Eintrag Nummer index (ab 1) einer mit ';' getrennten Liste, fehlende Einträge bleiben leer
		public static string SetIndexString(string list, string value, int index)
		{
			if (index < 1)
				return list;
			// An empty list starts with no entries, so putting "x" at index 3 of "a" gives "a;;x";
			// a null value is stored as "".
			var items = new System.Collections.Generic.List<string>(string.IsNullOrEmpty(list) ? new string[0] : list.Split(';'));
			while (items.Count < index)
				items.Add("");
			items[index - 1] = value ?? "";
			return string.Join(";", items);
		}

		// J/N, T/F, 1/0, true/false
		public static bool IsTrue(string value)
		{
			return value.ConvertObjectToBoolean();
		}
	}
}
