namespace AlvaDor.Views
{
    /// <summary>
    /// Antwort auf eine Ja/Nein-Frage (als Parameter statt einer Id: "ja, dieselbe Person")
    /// </summary>
    public enum Antwort
    {
        /// <summary>
        /// The underlying values are No = 0 and Yes = 1.
        /// </summary>
        No,
        Yes
    }
}
