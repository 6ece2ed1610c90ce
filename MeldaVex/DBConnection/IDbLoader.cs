using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Lädt Konfiguration und Einstellungen aus der Datenbank, vergibt Ids und protokolliert Änderungen
    /// </summary>
    public interface IDbLoader
    {
        DbInfo DbVersion { get; }
        bool IsPaired { get; }

        void LoadDbConfiguration(IDbConnectionModul dbConn, IDbConfiguration config);
        /// <summary>
        /// trans is optional and defaults to null.
        /// </summary>
        int GetNextId(IDataTransaction trans = null);
        bool DoAfterPost(TableDescription tableDescription, IRecBase record, IDataTransaction trans);
        /// <summary>
        /// Called before a transaction commits; the bool result reports success.
        /// </summary>
        bool DoBeforeCommit(IDataTransaction transaction);
    }
}
