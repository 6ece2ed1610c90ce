using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Aktionen, die der Kopf eines Objekts (Objekt- und Überprüfungskopf) beim Controller aufruft
    /// </summary>
    public enum ControllerMethodes
    {
        // Objektdetails anzeigen
        Details = UnitTypeDefs.VIEW_OBJEKTDETAILS,
        // Telefonnummern des Objekts zum Anrufen
        WainzuTel = UnitTypeDefs.VIEW_TELEFON,
        // letzte Erledigung
        EletzteErledigung = UnitTypeDefs.VIEW_ERLEDIGT,
        // letzte messtechnische Erledigung
        EmesstechnErledigung = UnitTypeDefs.VIEW_MESSWERTE,
        // Aufnahme des Objekts (Datum, Mitarbeiter)
        Aufnahme = UnitTypeDefs.VIEW_INFO,
        // Wechsel der Anlage bei der Überprüfung
        Anlagenwechsel = UnitTypeDefs.VIEW_NEUES_FEUER
    }
}
