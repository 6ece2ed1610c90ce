namespace AlvaDor.Views
{
    /// <summary>
    /// Darstellungsart einer Adapterzeile, wie AdpBase.GetItemViewType sie liefert
    /// </summary>
    public enum RecordTyp
    {
        /// <summary>
        /// die ausgewählte Zeile
        /// </summary>
        Selected = 0,

        /// <summary>
        /// jede andere Zeile
        /// </summary>
        Normal = 1,
    }
}
