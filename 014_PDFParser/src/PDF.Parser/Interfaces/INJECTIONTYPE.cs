namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Ereignisse eines Feldes, an die eine Dokumentfunktion gehängt wird. Im Dokumentskript eines Feldes steht
    /// je Ereignis NAME$funktion$ (etwa ON_CHANGE$...$), siehe DocFunctionCaller.CutAndInjectDocFunction
    /// </summary>
    public enum INJECTIONTYPE
    {
        #region Listenfelder
        /// <summary>Liste wird eingerichtet</summary>
        ONINIT,
        /// <summary>Eintrag hinzufügen</summary>
        ONADD,
        /// <summary>Eintrag bearbeiten</summary>
        ONEDIT,
        /// <summary>Eintrag löschen</summary>
        ONDELETE,
        /// <summary>Aktion zum Eintrag</summary>
        ONACTION,
        /// <summary>Ergebnis einer aufgerufenen Ansicht</summary>
        ONRESULT,
        #endregion

        #region Felder
        /// <summary>Feld wird geladen</summary>
        ON_LOAD,
        /// <summary>Feld bekommt den Fokus</summary>
        ON_ENTER,
        /// <summary>Feld verliert den Fokus</summary>
        ON_LEAVE,
        /// <summary>Wert des Feldes ändert sich</summary>
        ON_CHANGE,
        /// <summary>Aufruf von außen (Skriptfunktion CONTROLACTION)</summary>
        ON_EXTERNCALL,
        /// <summary>Ergebnis einer aufgerufenen Ansicht</summary>
        ON_RESULT,
        /// <summary>Feld wird sichtbar</summary>
        ON_VISIBLECHANGED,
        /// <summary>Aktion des Feldes (Schaltfläche)</summary>
        ON_ACTION
        #endregion
    }
}
