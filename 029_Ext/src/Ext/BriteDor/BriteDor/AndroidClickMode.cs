using LorleVel;

namespace BriteDor
{
    /// <summary>
    /// Was in einer Zeile eines Adapters angeklickt wurde (GetRowItemEventArgs.Id): die Aktion, die der Klick auslöst
    /// </summary>
    public enum AndroidClickMode
    {
        // die Parteien des Objekts ein- oder ausblenden
        ONPARTNERCLICK = UnitTypeDefs.AID_PARTEIENZUOBJEKT,
        // weiter mit dem Objekt der Zeile
        NEXT = UnitTypeDefs.AID_ARBEITSLISTENEXT,
        // das Objekt in die Resteliste
        ONRUECKSTANDCLICK = UnitTypeDefs.AID_OBJEKTZUPOOL,
        // das Objekt aus der Resteliste
        ONRUECKSTANDREMOVE = UnitTypeDefs.AID_OBJEKTAUSPOOL,
        // das Objekt aus der Liste entfernen
        ONARCHIVCLICK = UnitTypeDefs.AID_OBJEKTAUSLISTEENTFERNEN,
        // den Befund (Datei) öffnen
        ONDOWNLOADCLICK = UnitTypeDefs.DCID_OPENBEFUND
    }
}
