namespace AlvaDor.Views
{
    /// <summary>
    /// Listentypen der Arbeitsliste, in der Reihenfolge von UnitTypeDefs.LI_TYPEN
    /// </summary>
    public enum ESortLi
    {
        /// <summary>
        /// "Ausgewählte Tarifkategorie": die Termine der in den Optionen gewählten Tarifkategorie
        /// </summary>
        EigeneKategorie = 9,
    }
}
