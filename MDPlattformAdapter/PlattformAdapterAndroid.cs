/*
 * Builds the Android variant of the platform adapter by supplying AndroidConfiguration, a
 * DbConnectionModulSqLite connection and DbLoaderAndroid as its configuration, connection and
 * loader.
 */
using MinoNex;
using LorleVel;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Config.PC;

namespace MDPlattformAdapter
{
    /// <summary>
    /// Plattformadapter für GALRARIX-Programme unter Android 
    /// </summary>
    public class PlattformAdapterAndroid : PlattformAdapterDb
    {
        #region Methoden und Funktionen

        public static PlattformAdapterAndroid NewInstance()
        {
            // NewInstance always calls Initialize before returning. Constructing the adapter
            // directly does not.
            PlattformAdapterAndroid adapter = new PlattformAdapterAndroid();
            adapter.Initialize();
            return adapter;
        }
        #endregion
        #region Methoden und Funktionen

        protected override IConfiguration CreateConfiguration()
        {
            return new AndroidConfiguration();
        }

        protected override IDbConnectionModul CreateDbConnectionModul()
        {
            return new DbConnectionModulSqLite(Configuration);
        }

        protected override IDbLoader CreateDbLoader()
        {
            return new DbLoaderAndroid();
        }

        #endregion Methoden und Funktionen
    }
}
