using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public interface IDbLoaderAnwender : IDbLoader
    {
        /// <summary>
        /// The device's own user; null when no user has the device name.
        /// </summary>
        RecordAnwender DieserAnwender { get; }

        RecordList<RecordAnwender> Anwender { get; }

        // Server der Synchronisation (PC), sonst Gerät
        bool IsServer { get; }
    }
}
