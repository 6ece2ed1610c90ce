namespace AlvaDor.Views
{
    /// <summary>
    /// Zeilenarten der Adapter (GetItemViewType: ausgewählte und normale Zeile)
    /// </summary>
    public enum TypeRows
    {
        /// <summary>
        /// Same numbers as RecordTyp, so both enums name the same adapter view types.
        /// </summary>
        rowSelected = 0,
        rowNormal = 1
    }
}
