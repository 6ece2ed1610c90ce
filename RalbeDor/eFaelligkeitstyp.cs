namespace RalbeDor
{
	// bis wann Sonderarbeiten fällig sind (Einstellung FaelligkeitstypSonderarbeiten): im laufenden Jahr, in 180, 90 oder 60 Tagen
	public enum eFaelligkeitstyp
	{
		/// <summary>
		/// Values 0 to 3 follow the order given in the comment above.
		/// </summary>
		Jahresarbeit,
		Halbjahresarbeit,
		Quartalsarbeit,
		AndereGrenze
	}
}
