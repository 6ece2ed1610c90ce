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
        ONDOWNLOADCLICK = UnitTypeDefs.DCID_OPENBEFUND,
        // die Objekte des Pools der Zeile entfernen
        DELETEPOOLITEM = UnitTypeDefs.AID_CLEAR_POOL,
        // SMS an die Objekte der Liste der Zeile (ControllerMobile: Aktion 32 bereitet die SMS-Liste vor)
        SENDSMS = UnitTypeDefs.VIEW_SMS,
        // die Liste der Zeile aus der Listenauswahl entfernen
        DELETEPARAMETER = UnitTypeDefs.DCID_LISTENAUSWAHL
    }
}
