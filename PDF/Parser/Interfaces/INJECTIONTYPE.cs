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
        /// <summary>erstes Ankreuzfeld eines Eintrags wird gesetzt</summary>
        OnCheck1,
        /// <summary>erstes Ankreuzfeld eines Eintrags wird gelöscht</summary>
        OnUncheck1,
        /// <summary>zweites Ankreuzfeld eines Eintrags wird gesetzt</summary>
        OnCheck2,
        /// <summary>zweites Ankreuzfeld eines Eintrags wird gelöscht</summary>
        OnUncheck2,
        /// <summary>prüft, ob die Liste ihre Pflichteinträge hat</summary>
        OnCheckMandatory,
        /// <summary>Einträge der Liste ändern sich</summary>
        OnChange,
        // Namen der Listenereignisse, wie die Formularliste (FrmListView) sie schreibt
        OnInit = ONINIT,
        /// <summary>
        /// Each alias has the same value as its upper-case name, so OnAdd and ONADD are one
        /// dictionary key and one switch case. Enum.Parse accepts either spelling, but ToString on
        /// the value may return either name.
        /// </summary>
        OnAdd = ONADD,
        OnEdit = ONEDIT,
        OnDelete = ONDELETE,
        /// <summary>
        /// ON_ACTION and ON_RESULT below are distinct values, not aliases of ONACTION and ONRESULT.
        /// ON_LOAD is OnChange + 1, so a list member added before OnChange shifts every field and
        /// control value. A member added right after OnChange would get the value of ON_LOAD and
        /// silently become its alias.
        /// </summary>
        OnAction = ONACTION,
        #endregion

        #region Felder
        /// <summary>Feld wird geladen</summary>
        ON_LOAD = OnChange + 1,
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
        ON_ACTION,
        #endregion

        #region Steuerelemente
        /// <summary>Schaltfläche eines Auswahlfeldes (BUTTONCLICK$...$)</summary>
        BUTTONCLICK,
        /// <summary>Aufruf beim Verlassen eines Feldes, das aus mehreren Steuerelementen besteht</summary>
        CONTROL,
        /// <summary>Aufruf bei der Wahl in einer Optionsgruppe oder Mehrfachauswahl</summary>
        SCROLLABLE,
        /// <summary>Aufruf bei der Wahl in einem Auswahlfeld</summary>
        COMBOBOXCHANGED,
        /// <summary>Aufruf bei der Eingabe in ein Textfeld</summary>
        TEXTCHANGED,
        /// <summary>Aufruf bei der Eingabe in ein Auswahlfeld mit freier Eingabe</summary>
        FIELD
        #endregion
    }
}
