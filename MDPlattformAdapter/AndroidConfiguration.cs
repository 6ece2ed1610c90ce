/*
 * Supplies the device configuration: data, temp and ini paths, the database file and password,
 * device id and name, and a RecordSettings object kept as XML in the data folder.
 * ReadConfiguration sets DataPath first, because LoadSettings, CheckDatum, ReadConfigFile and
 * SaveSettings all build their paths from it. LoadSettings deserializes the settings file or falls
 * back to defaults, then normalizes the result in CheckSettings. PrepareStart reloads the
 * settings. GetUserProperty lets two settings flags override base user properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using MDPlattformAdapter;
using MiraVex;
using BraneRa;
using LorleVel;
using QuaneNo.Records;
using RalbeDor;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;

namespace MDPlattformAdapter
{
    public class AndroidConfiguration : DbConfiguration, IAndroidConfiguration, IPdfConfiguration
    {
        #region Konstanten

        private const string DBNAME = "PChim.db";
        public const string SETTINGS_XML = "Settings.xml";
        private const string PASSWORT = "<DB_PASSWORD>";

        #endregion Konstanten

        #region Felder

        /// <summary>
        /// Assigned only in LoadSettings. GetUserProperty and SaveSettings dereference it without a
        /// null check, so LoadSettings must have run first.
        /// </summary>
        private RecordSettings settings;

        #endregion Felder
        #region Methoden und Funktionen

        public override void PrepareStart()
        {
            // The settings file is read again after base preparation, replacing any instance
            // loaded earlier.
            base.PrepareStart();
            LoadSettings();
        }

        public override object GetUserProperty(string propName)
        {
            // Only when permissions were set externally do MOBILE_LEIST and MOBILE_ADR come from
            // EditLeistung and EditAdresse, as "J" for true and "N" for false. Every other name
            // goes to the base lookup, and so do these two when the flag is off.
            if (settings.BerechtigungenExternGesetzt)
            {
                if ("MOBILE_LEIST".Equals(propName))
                {
                    if (!settings.EditLeistung)
                        return "N";
                    else
                        return "J";
                }

                if ("MOBILE_ADR".Equals(propName))
                {
                    if (!settings.EditAdresse)
                        return "N";
                    else
                        return "J";
                }
            }

            return base.GetUserProperty(propName);
        }

        #endregion Methoden und Funktionen
        #region Eigenschaften

        /// <summary>
        /// CheckSettings compares KassandroDetected with 1 when settings load. Null or any other
        /// value counts as not detected, and a later change only matters after the next load.
        /// </summary>
        public int? KassandroDetected { get; set; }
        public int? SketchChimDetected { get; set; }
        public int? TimeChimDetected { get; set; }
        public bool StarPrinterDetected { get; set; } = false;
        public IRecordSettings AndroidSettings => settings;

        #endregion Eigenschaften

        #region Safeguard

        /// <summary>
        /// Speichert die Einstellungen in einer .XML-Datei
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                // Serializes Settings by its runtime type and overwrites DataPath/Settings.xml.
                // Any exception is discarded. Because SetUserProperty is inside the same try,
                // Ausfuehrender is pushed only after a successful write.
                XmlSerializer serializer = new XmlSerializer(Settings.GetType());
                using (StreamWriter writer = new StreamWriter(Path.Combine(DataPath, SETTINGS_XML)))
                {
                    serializer.Serialize(writer, Settings);
                }

                SetUserProperty("Ausfuehrender", settings.Ausfuehrender);
            }
            catch (Exception)
            {
            }
        }

        public void WriteSharedFile(string file, Stream stream)
        {
            throw new NotSupportedException();
        }

        public void LoadSharedFile(string file, ISharedFileRecipient recipient)
        {
            AndroidContentConnection.Instance.LoadFile(file, recipient);
        }


        public string PdfDaten { get; set; }
        public string PdfProtokolle { get; set; }
        public string PdfErr { get; set; }
        public string WordVorlagen => null;
        public short VerhaltenPflichtfelder => AndroidSettings.VerhaltenPflichtfelder;

        #endregion Safeguard
        #region Methoden und Funktionen

        protected override ISettings GetSettings()
        {
            return settings;
        }
        #endregion Methoden und Funktionen


        protected override void ReadConfiguration()
        {
            try
            {
                // DataPath must be set before everything below, because the ini, temp and database
                // paths and the later file checks are all combined from it.
                SetDataPath(MHWinExtensions.GetApplicationPath());
                SetIniPath(DataPath);
                SetTempPath(System.IO.Path.Combine(DataPath, "TEMP"));
                SetApplicationName("AppChim");
                SetIsPc(false);
                DbParams.DbFile = System.IO.Path.Combine(DataPath, "SDF", DBNAME);
                DbParams.Password = PASSWORT;

                LoadSettings();
                CheckDatum();

                ReadConfigFile();
            }
            catch (Exception x)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(x);
            }
        }

        /// <summary>
        /// Liest die Datei Config.txt aus dem Datenverzeichnis und übernimmt die Device-Parameter
        /// </summary>
        protected virtual void ReadConfigFile()
        {
            try
            {
                FileInfo fi = new FileInfo(System.IO.Path.Combine(DataPath, "Config.txt"));
                if (fi.Exists)
                {
                    // The first line of Config.txt becomes the device id and the second the device
                    // name. A one-line file sets only the id, an empty file sets neither, and a
                    // missing file sets both to ANDROIDDEMO.
                    List<string> l = fi.ReadToList();
                    if (l.Count >= 1)
                        SetDeviceId(l[0]);
                    if (l.Count >= 2)
                        SetDeviceName(l[1]);
                }
                else
                {
                    SetDeviceName("ANDROIDDEMO");
                    SetDeviceId("ANDROIDDEMO");
                }
            }
            catch (Exception)
            {
            }
        }

        private void LoadSettings()
        {
            // The copy in DataPath is preferred. Otherwise the bare file name is tried, resolved
            // against the process's current directory.
            string filename = File.Exists(System.IO.Path.Combine(DataPath, SETTINGS_XML)) ? System.IO.Path.Combine(DataPath, SETTINGS_XML) : SETTINGS_XML;
            if (File.Exists(filename))
            {
                try
                {
                    // Einstellungsdatei öffnen
                    using (StreamReader reader = new StreamReader(filename))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(RecordSettings));
                        // Einstellungen lesen
                        settings = (RecordSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception x)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(x);
                    // A file that fails to deserialize is logged, deleted and replaced by default
                    // settings.
                    File.Delete(filename);
                    settings = new RecordSettings();
                }
            }
            else
            {
                settings = new RecordSettings();
            }

            // Records the path that was checked, even when no file existed and defaults were used.
            settings.XmlFileName = filename;

            CheckSettings(settings);
        }

        private void CheckSettings(RecordSettings recordSettings)
        {
            // BildQualitaet must lie in 1..100: 0 or 150 becomes 80, while 100 is kept.
            if (recordSettings.BildQualitaet <= 0 || recordSettings.BildQualitaet>100)
            {
                recordSettings.BildQualitaet = 80;
            }

            // Without external permissions, each load resets these flags. EditAdresse and
            // EditLeistung become true, and prices are shown and editable only when
            // KassandroDetected is 1.
            if (!recordSettings.BerechtigungenExternGesetzt)
            {
                recordSettings.ShowPreise = KassandroDetected == 1;
                recordSettings.EditPreise = KassandroDetected == 1;
                recordSettings.EditAdresse = true;
                recordSettings.EditLeistung = true;
            }
        }

        /// <summary>
        /// Warnt, wenn das Systemdatum zurückgestellt wurde, und speichert sonst das aktuelle Datum
        /// </summary>
        private void CheckDatum()
        {
            try
            {
                if (File.Exists(System.IO.Path.Combine(DataPath, "Datum.txt")))
                {
                    string datei;
                    using (StreamReader reader = new StreamReader(System.IO.Path.Combine(DataPath, "Datum.txt")))
                    {
                        datei = reader.ReadToEnd().Trim();
                    }

                    // The stored date parses as midnight, so today's date never warns. Only a date
                    // after the current moment warns, and then the file is left unchanged, so the
                    // warning repeats on each start until the clock passes that date. A date that
                    // fails to parse throws, the catch discards it, and the file stays as it was.
                    if (DateTime.ParseExact(datei, "dd.MM.yyyy", CultureInfo.InvariantCulture) > DateTime.Now)
                    {
                        MHWinExtensions.ShowMessage("Systemdatum wurde zurückgestellt! - Bitte korrigieren Sie das Systemdatum!", "Warnung!", UnitTypeDefs.MessageTyp.Warnung);
                    }
                    else
                    {
                        // Letzen Aufruf speichern
                        using (StreamWriter writer = new StreamWriter(System.IO.Path.Combine(DataPath, "Datum.txt")))
                        {
                            writer.Write(DateTime.Today.ToString("dd.MM.yyyy"));
                        }
                    }
                }
                else
                {
                    // Letzen Aufruf speichern
                    using (StreamWriter writer = new StreamWriter(System.IO.Path.Combine(DataPath, "Datum.txt")))
                    {
                        writer.Write(DateTime.Today.ToString("dd.MM.yyyy"));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
