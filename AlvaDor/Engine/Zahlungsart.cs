namespace AlvaDor.Engine
{
    /// <summary>
    /// Zahlungsart des Kunden (Kunde.Zahlungsart)
    /// </summary>
    public enum Zahlungsart : byte
    {
        /// <summary>
        /// These numbers are stored in Kunde.Zahlungsart, so existing values must not change.
        /// </summary>
        Rechnung = 0,
        Lastschrift = 1,
        Bar = 2
    }
}
