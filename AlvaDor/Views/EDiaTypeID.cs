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
		dlgTermin = LorleVel.UnitTypeDefs.VIEW_EDITTERMIN,
		/// <summary>
		/// SEPA-Lastschrift (ActBankeinzug; DataModulObjekt.PostUpdates fragt für 60 die Bankdaten ab)
		/// </summary>
		dlgBankeinzug = LorleVel.UnitTypeDefs.VIEW_BANKEINZUG,
		/// <summary>
		/// Bemerkung zur Unterschrift bearbeiten (ActEditBemerkung; FragmentUnterschrift ruft 156 auf)
		/// </summary>
		dlgEditBemerkung = LorleVel.UnitTypeDefs.VIEW_UNTERSCHRIFTNOTIZ,
		/// <summary>
		/// die Vollmacht ist eingetragen: DataModulObjekt.PostUpdates meldet 527, wenn die Arbeit (für 60 die Lastschrift) gebucht ist
		/// </summary>
		dlgEingabeVollmacht = 527,
	}
}
