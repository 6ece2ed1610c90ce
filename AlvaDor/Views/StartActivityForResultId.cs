/*
 * Gives each view that opens an activity for a result a name, with its value taken from the
 * controller's view ids in UnitTypeDefs. An enum value can therefore be cast to an int where the
 * controller expects a view id, and an incoming request code can be cast back to the enum for
 * comparison.
 */
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Ansichten, die eine Activity (für ein Ergebnis) aufruft: die View-Ids des Controllers
    /// </summary>
    public enum StartActivityForResultId
    {
        AuswObjektLaden = UnitTypeDefs.VIEW_LISTENAUSWAHL_OBJEKT,
        AuswKehrbuchLaden = UnitTypeDefs.VIEW_LISTENAUSWAHL_KEHRBUCH,
        AuswObjektPoolLaden = UnitTypeDefs.VIEW_LISTENAUSWAHL_OBJEKTPOOL,
        ObjektdetailAktion = UnitTypeDefs.VIEW_OBJEKT,
        Fehleranlage = UnitTypeDefs.VIEW_FANG,
        Feueranlage = UnitTypeDefs.VIEW_FEUER,
        ListePartei = UnitTypeDefs.VIEW_PARTEI,
        Termine = UnitTypeDefs.VIEW_TERMIN,
        ZusatzInfoantrag = UnitTypeDefs.VIEW_INFO,
        Defekterfassung = UnitTypeDefs.VIEW_MANGEL,
        Zahlung = UnitTypeDefs.VIEW_BANKEINZUG,
        Foto = UnitTypeDefs.VIEW_FOTOS,
        Befund = UnitTypeDefs.VIEW_BEFUND,
        Notiz = UnitTypeDefs.VIEW_NOTIZ,
        Objektstamm = UnitTypeDefs.VIEW_EDITPERSON,
        GoogleMap = UnitTypeDefs.VIEW_GOOGLEMAPS,
        SketchChim = UnitTypeDefs.VIEW_SKETCHCHIM
    }
}
