/*
 * A completed appointment record that adds an untracked TerminId. Its explicit IRecTerminErledigt
 * members forward Jahr and the three Unterschrift byte arrays to the inherited base properties.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;


namespace QuaneNo.Records
{
    public class RecordTerminErledigt : RecTermin, IRecTerminErledigt
    {
		public	int?		TerminId { get; set; }

        short? IRecTerminErledigt.Jahr { get { return base.Jahr; } set { base.Jahr = value; } }

        byte[] IRecTerminErledigt.Unterschrift { get { return base.Unterschrift; } set { base.Unterschrift = value; } }

        byte[] IRecTerminErledigt.Unterschrift2 { get { return base.Unterschrift2; } set { base.Unterschrift2 = value; } }

        byte[] IRecTerminErledigt.Unterschrift3 { get { return base.Unterschrift3; } set { base.Unterschrift3 = value; } }

	}
}
