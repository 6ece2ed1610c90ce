using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Änderungsmeldungen der Datenmodule, auf die die Objektansicht hört
    /// </summary>
    public enum EnDataModulChangeId
    {
        // Telefonnummern / E-Mail einer Person geändert
        History = UnitTypeDefs.DCID_TELCHANGED
    }
}
