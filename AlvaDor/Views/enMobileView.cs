using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Ansichten der Bearbeitungsmasken, wie der Controller sie führt (GetViewId)
    /// </summary>
    public enum enMobileView
    {
        /// <summary>
        /// Values must stay equal to the controller's view ids, so they are tied to the
        /// UnitTypeDefs constants.
        /// </summary>
        WvEditTel = UnitTypeDefs.VIEW_EDITTELEFON,
        WvEditPreis = UnitTypeDefs.VIEW_EDITPREIS,
        WvEditNotiz = UnitTypeDefs.VIEW_EDITNOTIZ
    }
}
