namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Interface to handle progress of other operations
    /// </summary>
    public interface IProgressHandler
    {
        /// <summary>
        /// Check the progress
        /// </summary>
        /// <param name="message">the message to be shown</param>
        int CheckProgress(string message);

        /// <summary>
        /// Ends the progress reporting that CheckProgress calls began.
        /// </summary>
        void Finish();
    }
}
