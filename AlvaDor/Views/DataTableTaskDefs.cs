namespace AlvaDor.Views
{
    /// <summary>
    /// Aktionen, die die Befundlisten beim Controller (HandleAction) auslösen
    /// </summary>
    public enum DataTableTaskDefs
    {
        /// <summary>
        /// das Dokument eines Befunds beim Büro anfordern
        /// </summary>
        DataFormSA_1_LauncherDocuemnt_Request = 521,

        /// <summary>
        /// das vorhandene Dokument eines Befunds öffnen
        /// </summary>
        DataFormSA_1_LauncherDocuemnt_Open = 522,
    }
}
