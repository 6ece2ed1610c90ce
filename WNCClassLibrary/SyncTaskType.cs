using RalbeDor;

namespace WNCClassLibrary
{
    /// <summary>
    /// Aufgaben, die der Synchronisationsdienst selbst in die Warteschlange stellt
    /// </summary>
    public static class SyncTaskType
    {
        // Neustart: die Intervalle beginnen von vorn
        public const int restart = SyncTask.ST_RESET_TIMES;
    }
}
