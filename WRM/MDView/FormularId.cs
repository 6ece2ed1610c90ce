using AlvaDor.Views;

namespace WRM.MDView
{
    /// <summary>
    /// Anforderungen eines Formulars aus einer Zeile der Liste (GetRowItemEventArgs.Id)
    /// </summary>
    public enum FormularId
    {
        // das Formular des Termins öffnen (Knopf Befund der Terminzeile)
        TermineDrucken = MultiAction.tpOpen
    }
}
