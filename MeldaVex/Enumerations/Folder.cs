namespace MeldaVex.Enumerations
{
    /// <summary>
    /// Austauschordner des Datenabgleichs, lokal unter dem Datenpfad und am FTP-Server unter dem Stammordner
    /// </summary>
    public enum Folder
    {
        /// <summary>
        /// JalvoroFtpService.Upload uses the literal "LOG" rather than this enum, so renaming a
        /// member does not reach it.
        /// </summary>
        LOG,
        TMP,
        ERR
    }
}
