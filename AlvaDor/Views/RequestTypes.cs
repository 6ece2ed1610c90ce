namespace AlvaDor.Views
{
    /// <summary>
    /// Anforderungen, die ein Knopf einer Listenzeile an die Liste meldet (GetRowItemEventArgs.Id)
    /// </summary>
    public enum RequestTypes
    {
        // Befundvorlage zur Zeile auswählen
        SelectFormular20010 = FrmViewId.LiBefundvorlagen,
        // Fotos zur Zeile zeigen
        ShowForm21011 = FrmViewId.LiFotos
    }
}
