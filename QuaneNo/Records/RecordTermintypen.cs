/*
 * Implements IRecKennung for an appointment type: Kurz is always empty and Lang returns Kategorie.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
	public class RecordTermintyp: ValreVio.ETermintypen, IRecKennung
	{
        public int RecId()
		{
            return Id.GetValueOrDefault(-1);
		}

		public string Kurz()
		{
            return "";
		}

		public string Lang()
		{
            return Kategorie;
		}
	}
}
