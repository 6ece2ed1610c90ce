/*
 * Base for platform adapters with a database. Initialize creates the configuration, the connection
 * module and the loader through the abstract factory methods, gives the loader to the connection
 * module, and loads the configuration from the database. The adapter also serves as its own
 * IDevInfo. Change notifications are raised through InvokeNotifyChange.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    // Plattformadapter mit Datenbank: erzeugt Konfiguration, Datenbankmodul und Loader und beschreibt das Gerät
    public abstract class PlattformAdapterDb : IDbPlattformAdapter, IDevInfo
    {
        #region Felder
        private IDbConfiguration configuration;
        private IDbConnectionModul dbConn;
        private IDbLoaderAnwender dbLoader;
        #endregion Felder

        #region Methoden und Funktionen
        protected abstract IConfiguration CreateConfiguration();

        protected abstract IDbConnectionModul CreateDbConnectionModul();

        protected abstract IDbLoader CreateDbLoader();

        // erzeugt die Teile und lädt die Konfiguration aus der Datenbank
        protected void Initialize()
        {
            // The casts throw if CreateConfiguration does not return an IDbConfiguration or
            // CreateDbLoader does not return an IDbLoaderAnwender.
            configuration = (IDbConfiguration)CreateConfiguration();
            // The temporary folders are prepared before the connection module is created.
            configuration.PrepareStart();
            dbConn = CreateDbConnectionModul();
            dbLoader = (IDbLoaderAnwender)CreateDbLoader();
            // The connection module gets its loader before LoadConfiguration uses the connection.
            dbConn.DbLoader = dbLoader;
            LoadConfiguration(dbConn);
        }

        public void LoadConfiguration(IDbConnectionModul dbConnection)
        {
            // Needs Initialize first; before that dbLoader and configuration are null.
            dbLoader.LoadDbConfiguration(dbConnection, configuration);
        }

        public void InvokeNotifyChange(int changeId, object parameter = null)
        {
            OnNotifyChange?.Invoke(this, new ControllerBase.NotifyChangeEventArgs(changeId, parameter));
        }
        #endregion Methoden und Funktionen

        #region Eigenschaften
        public IDbConfiguration Configuration => configuration;

        IConfiguration IPlattformAdapter.Configuration => configuration;

        public IDbConnectionModul DbConn => dbConn;

        public IDevInfo DevInfo => this;

        /// <summary>
        /// The cast happens on each access and throws if the configuration does not implement
        /// IAndroidConfiguration.
        /// </summary>
        IAndroidConfiguration IDevInfo.Config => (IAndroidConfiguration)configuration;

        IDbLoaderAnwender IDevInfo.DbLoader => dbLoader;

        // der PC ist der Server der Synchronisation, das Gerät der Client
        public bool IsServer => configuration.IsPc;

        public event ControllerBase.NotifyChangeEventHandler OnNotifyChange;
        #endregion Eigenschaften
    }
}
