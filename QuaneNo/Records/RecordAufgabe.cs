using LorleVel;
using ValreVio;


namespace QuaneNo.Records
{
    // Aufgabe eines Objekts (Tabelle AUFGABEN): wiederkehrender Termin mit Periode, Fälligkeit und letzter Durchführung
    public class RecordAufgabe : RecTermin
    {

    }
}
