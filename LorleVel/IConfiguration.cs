/*
 * Declares the configuration contract: data, ini, temp and template paths, application, device and
 * user identity, a settings store, a reload, and per-user properties held as object values.
 * ISettings reads, writes and stores named properties.
 */
namespace LorleVel
{
	// Einlesen und Bereitstellung von Konfigurationsdaten
	public interface IConfiguration
	{
        string DataPath { get; }

        string IniPath { get; }

        string TempPath { get; }

        string PdfVorlagenPath { get; }

        string ApplicationName { get; }

        string DeviceName { get; }

        string DeviceId { get; }

        string UserId { get; }

        bool IsPc { get; }

        ISettings Settings { get; }

        // Neueinlesen vom Server
        void ReloadConfiguration();

		// Liest einen eigenen Key
		object GetUserProperty(string propName);

        void SetUserProperty(string propName, object propValue);
	}

    public interface ISettings
    {
        object GetProperty(string propName);

        object GetPropertyIC(string propName);

        void SetProperty(string propName, object value);

        void StoreSettings();
    }
}
