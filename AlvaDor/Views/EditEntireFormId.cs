namespace AlvaDor.Views
{
    /// <summary>
    /// Aktionen, die ein ganzes Formular (Objekt mit Bewohner und Rechnungsempfänger) zum Bearbeiten öffnen
    /// </summary>
    public enum EditEntireFormId
    {
        /// <summary>
        /// The controller matches actions by this number, so the value has to stay as it is.
        /// </summary>
        EditProtokoll = 104
    }
}
