namespace AlvaDor.Engine
{
    /// <summary>
    /// Stand eines Auftrags (Auftrag.Status), in der Reihenfolge seiner Bearbeitung
    /// </summary>
    public enum StatusAuftrag : short
    {
        // angelegt, vom Kunden noch nicht abgenommen
        Vorbereitet = 0,
        // vom Kunden abgenommen (unterschrieben)
        Abgeschlossen = 1,
        // bezahlt
        Bearbeitet = 2
    }
}
