/*
 * Reads the database version, the federal state and the Anwender table in one transaction. It
 * picks this device's Anwender by device name and hands out ids through GlobalDbFunctions within
 * that Anwender's id range. Derived loaders add settings loading and the hooks that run after
 * posting and before commit.
 */
using System;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using ZenveDex;

namespace MeldaVex.DBLoader
{
    // Lädt Datenbankversion, Anwender und Einstellungen und vergibt die Ids aus dem Id-Bereich dieses Geräts
    public abstract class DbLoader : IDbLoaderAnwender
    {
        #region Konstruktoren
        protected DbLoader()
        {
            GlobalDbFunctions = new GlobalDbFunctions();
            // Has no connection or table of its own; LoadDbConfiguration fills it through the
            // transaction.
            Anwender = new RecordList<RecordAnwender>();
            DbVersion = new DbInfo(0);
        }
        #endregion Konstruktoren

        #region Eigenschaften
        public DbInfo DbVersion { get; private set; }

        public RecordList<RecordAnwender> Anwender { get; }

        // der Anwender dieses Geräts (Name = Gerätename)
        public RecordAnwender DieserAnwender { get; private set; }

        /// <summary>
        /// False when no Anwender matches this device, because the lifted comparison with null is
        /// false, and also when the range is 0 or less.
        /// </summary>
        public bool IsPaired => DieserAnwender?.Idrange > 0;

        public bool IsServer { get; private set; }

        public int NextId => GlobalDbFunctions.NextId;

        protected GlobalDbFunctions GlobalDbFunctions { get; }
        #endregion Eigenschaften

        #region Methoden und Funktionen
        public virtual void LoadDbConfiguration(IDbConnectionModul dbConn, IDbConfiguration config)
        {
            IsServer = config.IsPc;
            using (var conn = dbConn.OpenDataConnection())
            using (var trans = conn.GetDataTransaction(false))
            {
                // Options ID=1: Datenbankversion, DB_LAND: Bundesland
                var version = ParseNumber(trans.ExecuteScalar("SELECT Wert FROM Options WHERE ID=1"));
                var land = ParseNumber(trans.ExecuteScalar("SELECT Wert FROM Options WHERE Name='DB_LAND'"));
                DbVersion = new DbInfo(version, !config.IsPc, land);
                trans.Fill(TableFactoryApp.GetTableAnwender(config, DbVersion), Anwender);
                // Matches the Anwender name to the device name ignoring case; the first match
                // wins, and with none DieserAnwender stays null and the device counts as not
                // paired.
                DieserAnwender = Anwender.FirstOrDefault(p => string.Equals(p.Name, config.DeviceName, StringComparison.OrdinalIgnoreCase));
                // dieses Gerät öffnet seine Datenbank mit der Anmeldung seiner Konfiguration
                DieserAnwender?.Login.Clone(config.DbParams);
                // die Ids dieses Geräts gehen vom zuletzt vergebenen weiter (auch für die, die ohne Transaktion eine Id holen)
                if (IsPaired && NextId == -1)
                    SetNextId(Convert.ToInt32(trans.ExecuteScalar("SELECT AKT_G FROM Anwender WHERE IDRange=" + DieserAnwender.Idrange)));
                // Runs in the same transaction after the version is known; the base only stores
                // the version text under "DbVersion".
                LoadDbSettings(trans, config);
            }
        }

        protected virtual void LoadDbSettings(IDataTransaction dataTrans, IDbConfiguration configuration)
        {
            configuration.SetUserProperty("DbVersion", DbVersion.ToString());
        }

        public int GetNextId(IDataTransaction trans = null)
        {
            // Without an Anwender for this device the range passed is -1.
            return GlobalDbFunctions.GetNextId(trans, DieserAnwender?.Idrange ?? -1);
        }

        public void SetNextId(int newId)
        {
            GlobalDbFunctions.SetNextId(newId);
        }

        // Protokoll der Änderungen: im Loader der Plattform
        public virtual bool DoAfterPost(TableDescription tableDescription, IRecBase record, IDataTransaction trans)
        {
            // By default every posted record is accepted.
            return true;
        }

        public virtual bool DoBeforeCommit(IDataTransaction transaction)
        {
            return true;
        }

        private static int ParseNumber(object value)
        {
            // Keeps only the digits of the value: "2.01.02" becomes 20102. Null, no digits, or
            // more digits than an int can hold give 0.
            var digits = new string((value?.ToString() ?? "").Where(char.IsDigit).ToArray());
            return int.TryParse(digits, out var number) ? number : 0;
        }
        #endregion Methoden und Funktionen
    }
}
