namespace AlvaDor.Views
{
    /// <summary>
    /// Arten der Eingabevorschläge (Tabelle EINGABE, Spalte TYP), die DataModul.GetEingabeAuswahl liefert
    /// </summary>
    public enum EingabeAuswahlTyp
    {
        // Namen der Sachverständigen (Rauchfangkehrer) für den Kopf der Überprüfung
        Schornsteinfeger = 1
    }
}
