/*
 * Base configuration for a device with a database. It holds paths, device data, login parameters
 * and user properties kept in memory. Derived classes set the values through the protected setters
 * inside ReadConfiguration, which the base constructor calls and ReloadConfiguration calls again.
 * Settings come from GetSettings on every access.
 */
using System.Collections.Generic;
using System.IO;
using LorleVel;

namespace MeldaVex.DBLoader
{
    // Konfiguration eines Geräts mit Datenbank: Pfade, Gerät, Anmeldung und Benutzereigenschaften
    public abstract class DbConfiguration : IDbConfiguration
    {
        #region Felder
        private readonly Dictionary<string, object> userProperties = new Dictionary<string, object>();
        #endregion Felder

        #region Konstruktoren
        protected DbConfiguration()
        {
            DbParams = new DbParams();
            // ReadConfiguration runs inside the base constructor, before the derived constructor
            // body, so values set in that body are not yet available to it.
            ReadConfiguration();
        }
        #endregion Konstruktoren

        #region Eigenschaften
        public string DataPath { get; private set; }
        public string IniPath { get; private set; }
        public string TempPath { get; private set; }
        /// <summary>
        /// Computed on every access; Path.Combine throws if DataPath has not been set.
        /// </summary>
        public string PdfVorlagenPath => Path.Combine(DataPath, "PDF");
        public string ApplicationName { get; private set; }
        public string DeviceName { get; private set; }
        public string DeviceId { get; private set; }
        public string UserId => DeviceName;
        public bool IsPc { get; private set; }
        public DbParams DbParams { get; }
        public ISettings Settings => GetSettings();
        #endregion Eigenschaften

        #region Methoden und Funktionen
        protected abstract ISettings GetSettings();

        // liest Pfade, Gerät und Datenbank des Geräts
        protected abstract void ReadConfiguration();

        // legt das temporäre Verzeichnis mit DEL an (wie die Bereinigung der Einstellungen)
        public virtual void PrepareStart()
        {
            // CreateDirectory also creates TempPath when it is missing and does nothing for
            // folders that already exist.
            Directory.CreateDirectory(Path.Combine(TempPath, "DEL"));
        }

        public void ReloadConfiguration()
        {
            // Reading again overwrites the values set through the setters; user properties and
            // DbParams stay as they are.
            ReadConfiguration();
        }

        public virtual object GetUserProperty(string propName)
        {
            // A missing name and a stored null both give null.
            return userProperties.TryGetValue(propName, out var value) ? value : null;
        }

        public void SetUserProperty(string propName, object propValue)
        {
            userProperties[propName] = propValue;
        }

        protected void SetDataPath(string path) => DataPath = path;
        protected void SetIniPath(string path) => IniPath = path;
        protected void SetTempPath(string path) => TempPath = path;
        protected void SetApplicationName(string name) => ApplicationName = name;
        protected void SetDeviceName(string name) => DeviceName = name;
        protected void SetDeviceId(string id) => DeviceId = id;
        protected void SetIsPc(bool isPc) => IsPc = isPc;
        #endregion Methoden und Funktionen
    }
}
