namespace AlvaDor.Views
{
    /// <summary>
    /// Arten der Eingabevorschläge (Tabelle EINGABE, Spalte TYP), die DataModul.GetEingabeAuswahl liefert
    /// </summary>
    public enum EingabeAuswahlTyp
    {
        // Namen der Sachverständigen (Rauchfangkehrer) für den Kopf der Überprüfung; DataModul lädt Typ 11 und ab 500
        Schornsteinfeger = 11
    }
}
