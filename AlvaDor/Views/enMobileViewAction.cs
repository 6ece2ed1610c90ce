using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Aktionen der Bearbeitungsmasken, wie der Controller sie führt (HandleAction)
    /// </summary>
    public enum enMobileViewAction
    {
        /// <summary>zur Tarifauswahl; der Controller kehrt danach in die rufende Maske zurück</summary>
        WaGoToTarif = UnitTypeDefs.VIEW_TARIFKATALOG
    }
}
