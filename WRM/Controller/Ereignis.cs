using BriteDor;

namespace WRM.Controller
{
    /// <summary>
    /// Anforderungen aus einer Zeile der Objektliste (GetRowItemEventArgs.Id)
    /// </summary>
    public enum Ereignis
    {
        // mit dem Objekt der Zeile weiterarbeiten (Knopf Weiter der Zeile)
        ListeObjektBearbeiten = AndroidClickMode.NEXT
    }
}
