using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Ansichten, die ein Fragment mit Ergebnis startet (StartForResult)
    /// </summary>
    public enum ActivityRequestCodes
    {
        // nach dem Kopf der Überprüfung: die Mängel der Überprüfung
        Ueberpruefung = UnitTypeDefs.VIEW_MANGEL
    }
}
