/*
 * Appends six fixed operating-mode entries, keys "0" to "5", to the given list. The list is not
 * cleared first, so each further call adds the six entries again.
 */
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
	internal class UnitConfig
	{
		public static void FillBetriebsarten(RecordList<RecordKennung> betriebsart)
		{
			betriebsart.Add(new RecordKennung { Kennung = "0", Name = "nicht in Betrieb" });
			betriebsart.Add(new RecordKennung { Kennung = "1", Name = "fallweise" });
			betriebsart.Add(new RecordKennung { Kennung = "2", Name = "Heizperiode" });
			betriebsart.Add(new RecordKennung { Kennung = "3", Name = "Ganzjährig" });
			betriebsart.Add(new RecordKennung { Kennung = "4", Name = "Prozeßwärme" });
			betriebsart.Add(new RecordKennung { Kennung = "5", Name = "Notfall" });
		}
	}
}
