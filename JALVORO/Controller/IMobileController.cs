using MeldaVex.DBLoader;

namespace JALVORO.Controller
{
    /// <summary>
    /// Der Controller der mobilen App, wie die Ansichten ihn sehen: das Gerät mit seiner Konfiguration
    /// </summary>
    public interface IMobileController
    {
        /// <summary>
        /// Device information, the only member views get through this interface.
        /// </summary>
        IDevInfo DevInfo { get; }
    }
}
