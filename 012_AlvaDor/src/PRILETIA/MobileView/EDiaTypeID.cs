namespace AlvaDor.Views
{
	/// <summary>
	/// View-Ids der Bearbeitungsdialoge, wie ControllerMobile sie schaltet
	/// </summary>
	public enum EDiaTypeID
	{
		/// <summary>
		/// Termin bearbeiten (ActEditTermin; aus ActTermine 54 und ActSonderarbeiten 68)
		/// </summary>
		dlgTermin = 101,
	}
}
