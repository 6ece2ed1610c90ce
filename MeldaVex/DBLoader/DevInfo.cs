/*
 * Contract exposing a configuration, a loader and a server flag, plus configuration loading from a
 * connection module.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public interface IDevInfo
    {
        IAndroidConfiguration Config { get; }
        IDbLoaderAnwender DbLoader { get; }
        bool IsServer { get; }
        void LoadConfiguration(IDbConnectionModul dbConn);
    }
}
