namespace LorleVel
{
	public partial class ControllerBase
	{
		// Änderungsmeldungen zum Rechnungsempfänger (Kunde) eines Objekts
		public static class NotifyChangeId
		{
			// eine View setzt die Person des Rechnungsempfängers (Parameter: Id der Person)
			public const int RnembpfängerPersonSet = UnitTypeDefs.DCID_KUNDEPERSON;
			// der Rechnungsempfänger hat eine andere Person
			public const int RnEmpfängerPersonChanged = UnitTypeDefs.DCID_KUNDENEUEPERSON;
			// Zahlungsdaten des Rechnungsempfängers geändert (Lastschrift getrennt)
			public const int RnEmpfängerKontakdatenChanged = UnitTypeDefs.DCID_LASTSCHRIFT_DELETED;
		}
	}
}
