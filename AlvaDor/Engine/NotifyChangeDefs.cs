namespace AlvaDor.Engine
{
    /// <summary>
    /// Meldungen des Datenmoduls an den Controller zur Arbeitsliste
    /// </summary>
    public enum NotifyChangeDefs
    {
        // die Arbeitsliste wurde verschoben, die Views setzen ihre Auswahl neu
        NotifyCursorRepos = LorleVel.UnitTypeDefs.AID_NOTIFYARBEITSLISTECHANGED,
        // die Stammtabellen wurden neu geladen, die Arbeitsliste wird neu geladen
        NotifyRefreshed = LorleVel.UnitTypeDefs.AID_RELOAD_ARBEITSLISTE
    }
}
