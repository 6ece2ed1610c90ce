using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Ids der Fragmente der Überprüfung und der Messung: die Fragmente melden sie dem Controller (GetViewId) und schalten
    /// mit ihnen weiter (DoNext)
    /// </summary>
    public enum Q3ViewId
    {
        // Kopf der Überprüfung (Beginnzeit, Partei, Sachverständiger); weiter geht es mit der Überprüfung, ihren Mängeln
        ACT_UBERPRUEFUNG_HEAD = UnitTypeDefs.VIEW_UEBERPRUEFUNG,
        /// <summary>
        /// Same value as ACT_UBERPRUEFUNG_HEAD, so both names compare equal and either may appear
        /// when the value is turned into text.
        /// </summary>
        ACT_UBERPRUEFUNG = UnitTypeDefs.VIEW_UEBERPRUEFUNG,
        // Messung einer Feuerstätte; weiter geht es mit der Messung (Messwerte)
        ACT_HD_MESSUNG = UnitTypeDefs.VIEW_MESSUNG
    }
}
