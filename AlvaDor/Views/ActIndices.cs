using LorleVel;

namespace AlvaDor.Views
{
    // die View-Ids der Activities, wie der Controller sie kennt
    public enum ActIndices
    {
        Settings = UnitTypeDefs.VIEW_SETTINGS,
        SQL = UnitTypeDefs.VIEW_SQL,
        /// <summary>
        /// Dateiliste maps to the backup generator view id, not to a file-list id of its own.
        /// </summary>
        Dateiliste = UnitTypeDefs.VIEW_BACKUPGENERATOR
    }
}
