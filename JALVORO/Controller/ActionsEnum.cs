using LorleVel;

namespace JALVORO.Controller
{
    /// <summary>
    /// Aktionen, die eine View dem Controller meldet (HandleAction mit der View-Id als Parameter)
    /// </summary>
    public static class ActionsEnum
    {
        // die View tritt in den Hintergrund
        public const int ViewPause = UnitTypeDefs.AID_ONPAUSE;

        // die View ist wieder im Vordergrund: sie ist die Master-View
        public const int ViewResume = UnitTypeDefs.AID_MASTERVIEW_CHANGED;
    }
}
