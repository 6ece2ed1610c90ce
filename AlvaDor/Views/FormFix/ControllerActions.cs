namespace AlvaDor.Views.FormFix
{
    /// <summary>
    /// Aktionen, die die Masken der Feuerstätte beim Controller auslösen (HandleAction)
    /// </summary>
    public enum ControllerActions
    {
        /// <summary>
        /// Messung der Feuerstätte bearbeiten: der Controller merkt sich die Parameter (tablet, Neu) und öffnet
        /// die Maske der Messung (ActTabViewMessung)
        /// </summary>
        FeuerEditMessung = LorleVel.UnitTypeDefs.AID_MESSUNG
    }
}
