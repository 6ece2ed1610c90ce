namespace JALVORO.Engine.SyncWorker
{
    /// <summary>
    /// Ergebnis beim Eintragen oder Schreiben einer Änderung. Beim Eintragen wird der Wert die Zehnerstelle
    /// des CHANGES.State (State = State % 10 + 10 * ApplyMode).
    /// </summary>
    public enum ApplyMode
    {
        // 3x/4x: ausführen (Phase 3 und 4)
        Successfull = 3,
        /// <summary>
        /// Tens-digit example: State 13 entered as WithError gives 13 % 10 + 10 * 9 = 93.
        /// ForeignKey gives 103, so State can exceed two digits.
        /// </summary>
        SuccessfullIncr = 4,
        // 5x: keine Lizenz, wird bei jedem Abgleich erneut versucht (State 51..59)
        Licence = 5,
        // 7x: erledigt
        NotNecessary = 7,
        // 8x: am Gerät nicht anwendbar
        NotApplicable = 8,
        // 9x: Fehler, Wiederholung wie bei Deadlocks (State 91..99)
        WithError = 9,
        // 10x: Fremdschlüssel fehlt noch, Wiederholung (State 101..109)
        ForeignKey = 10,
        // Namen, unter denen das Schreiben der Logdateien die Ergebnisse führt
        Apply = Successfull, Noapply = NotApplicable, Error = WithError
    }
}
