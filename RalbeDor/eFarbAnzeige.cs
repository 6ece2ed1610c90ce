namespace RalbeDor
{
	// Farbanzeige der Arbeitsliste (Einstellung Farbanzeige)
	public enum eFarbAnzeige
	{
		/// <summary>
		/// Values 0 to 3 are stored as short in Farbanzeige.
		/// </summary>
		Hell,
		Normal,
		Dunkel,
		Monochrom
	}
}
