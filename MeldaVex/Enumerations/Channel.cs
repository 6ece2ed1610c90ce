namespace MeldaVex.Enumerations
{
    /// <summary>
    /// Übertragungskanäle; der Name entspricht ITransferChannel.Name()
    /// </summary>
    public enum Channel
    {
        /// <summary>
        /// Channel.FTP.ToString() yields "FTP", the text a channel's Name() must return to match.
        /// </summary>
        FTP
    }
}
