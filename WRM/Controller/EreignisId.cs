using LorleVel;

namespace WRM.Controller
{
    /// <summary>
    /// Ereignisse, die die Listen dem Controller melden (HandleAction) oder von ihren Daten hören (OnDataChange)
    /// </summary>
    public enum EreignisId
    {
        // der Termin, dessen Formular geöffnet wird: seine Erledigung schreibt das Formular
        EvdTerminDrucken = UnitTypeDefs.AID_SETFORMULARTERMIN,
        /// <summary>
        /// Each value is a UnitTypeDefs constant and not a literal, so ids compared with these
        /// members stay equal to what senders pass.
        /// </summary>
        EvdSmsSenden = UnitTypeDefs.AID_INVOKESMS,
        // ein Befund wurde angelegt (DataDetailBefund)
        EvdDokumentAnlegen = UnitTypeDefs.DCID_BEFUNDCHANGED,
        // Befund vom Büro anfordern / die vorhandene Datei öffnen
        EvdDokumentAnfordernOeffentlich = UnitTypeDefs.DCID_REQUESTBEFUND,
        EvdDokumentOeffnenOeffentlich = UnitTypeDefs.DCID_OPENBEFUND
    }
}
