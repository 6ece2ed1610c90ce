namespace AlvaDor.Views
{
	/// <summary>
	/// Ids der Listen und Bearbeitungsmasken: die Liste meldet sie dem Controller als Adapter-Id, die Knöpfe einer Zeile
	/// als Anforderung (LiBefundvorlagen: Befund zur Zeile auswählen, LiFotos: Fotos zur Zeile)
	/// </summary>
	public enum FrmViewId
	{
		LiFang = 20001,
		LiFeuer = 20002,
		LiMangel = 20003,
		LiPartei = 20004,
		LiNotiz = 20005,
		LiLeistungen = 20006,
		LiPreise = 20007,
		ActEditArchive = 20008,
		/// <summary>
		/// The numbers are not contiguous: 20009 is absent and LiFotos sits at 21011. Never derive
		/// one id from another.
		/// </summary>
		LiBefundvorlagen = 20010,
		LiFotos = 21011,
		// Bearbeitung einer Person in der Frm-Maske: die Id ihres ViewModels (VmPerson)
		ActEditPerson = 10021
	}
}
