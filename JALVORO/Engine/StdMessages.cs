namespace JALVORO.Engine
{
    /// <summary>
    /// Meldungsnummern der Synchronisation: an die Statusanzeige (StatusChangedEventArgs.MessId)
    /// und an den Controller (InvokeNotifyChange). Negative Nummern sind Fehler.
    /// </summary>
    public static class StdMessages
    {
        #region Dateien einlesen
        /// <summary>
        /// Each error has the negative of its success number, e.g. 1060 and -1060.
        /// </summary>
        public const int READ_ONE_FILE = 1060;
        public const int ERROR_READ_ONE_FILE = -1060;
        public const int READ_FILE_IMPORT = 1061;
        public const int ERROR_READ_FILE_IMPORT = -1061;
        public const int ERROR_READ_STATUSINFO = -1062;
        public const int ERROR_READ_FILE_ACCEPTCHANGES = -1063;
        // Fortschritt "eingetragen/gelesen/gesamt", wie SyncApplyChanges ihn meldet
        public const int SYNC_CURRENT = 2002;
        #endregion

        #region Meldungen an den Controller
        /// <summary>
        /// These numbers go to InvokeNotifyChange and are then handled by the controller.
        /// </summary>
        public const int DBFILE_CHANGED = 1070;
        public const int DB_IS_OUTOFDATE = 1071;
        public const int FORMTEMPLATE_CHANGED = 1072;
        public const int DOCUMENT_PENDING = 1073;
        public const int NOTIFY_USER_MSG = 1074;
        public const int EXIT_PHASE1_DONE = 1075;
        #endregion
    }
}
