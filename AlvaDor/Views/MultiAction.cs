namespace AlvaDor.Views
{
    /// <summary>
    /// Aktionen, die ein Knopf einer Anlagenzeile an die Liste meldet (GetRowItemEventArgs.Id)
    /// </summary>
    public enum MultiAction
    {
        // Befund zur Zeile öffnen: die Liste wählt die Befundvorlage
        tpOpen = FrmViewId.LiBefundvorlagen
    }
}
