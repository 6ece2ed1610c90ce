namespace AlvaDor.Engine
{
    /// <summary>
    /// Konten (Kontoname) der Auftragspositionen, die die Preisberechnung selbst anlegt
    /// </summary>
    public enum AccountingAccount
    {
        // Rabatt, Pauschale und Rundung
        Rabatt = 150
    }
}
