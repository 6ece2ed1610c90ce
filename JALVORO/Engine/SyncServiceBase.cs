using LorleVel;
using MeldaVex.DBLoader;

namespace JALVORO.Engine
{
    /// <summary>
    /// Basis des Synchronisationsdienstes, den der Dienst-Controller erzeugt und hält
    /// </summary>
    public abstract class SyncServiceBase : CtrlBaseModul
    {
        /// <summary>
        /// Protected, so it can only be created through a derived class.
        /// </summary>
        protected SyncServiceBase(DbController ctrl)
            : base(ctrl)
        {
        }
    }
}
