namespace AlvaDor.Engine
{
    /// <summary>
    /// Datenänderungen des Datenmoduls
    /// </summary>
    public enum NotifyDataChangedDefs
    {
        // die Listenauswahl wurde geändert
        ListenÄnderung = LorleVel.UnitTypeDefs.DCID_LISTENAUSWAHL
    }
}
