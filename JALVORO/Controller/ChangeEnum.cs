using JALVORO.Engine;

namespace JALVORO.Controller
{
    /// <summary>
    /// Änderungsmeldungen des Controllers an die Views (NotifyChangeEventArgs.ChangeId), wie die Synchronisation sie sendet
    /// </summary>
    public static class ChangeEnum
    {
        // eine Nachricht an den Benutzer (Parameter: der Text)
        public const int Notify = StdMessages.NOTIFY_USER_MSG;

        // eine neue Datenbank ist angekommen
        public const int DatabaseAvailable = StdMessages.DBFILE_CHANGED;

        // die Datenbank ist veraltet, es wird nicht synchronisiert
        public const int DatabaseOld = StdMessages.DB_IS_OUTOFDATE;

        // die aktuelle Datenbank wird vom FTP geladen
        public const int DatabasePerformRequest = 1042;

        // ein Befund ist vorhanden
        public const int DocumentationExported = StdMessages.DOCUMENT_PENDING;
    }
}
