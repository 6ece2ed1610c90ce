using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LorleVel;

namespace PDF.Parser.Configs
{
    /// <summary>
    /// Eine installierte oder angebotene Vorlage in der Vorlagenliste (FrmList): Datei, Vorgängername, Version,
    /// nötige App-Version, die Dateien, die dazugehören, und ihre Eigenschaften
    /// </summary>
    public class FrmInfo
    {
        [XmlAttribute]
        public string FileName { get; set; }

        [XmlAttribute]
        public string FormerName { get; set; }

        /// <summary>
        /// Stored as a double, so versions compare numerically, e.g. 1.10 equals 1.1.
        /// </summary>
        [XmlAttribute]
        public double Version { get; set; }

        [XmlAttribute]
        public string AppVersion { get; set; }

        [XmlArrayItem("File")]
        public List<string> FileNames { get; set; } = new List<string>();

        public PropertyList Properties { get; set; } = new PropertyList();

        public string GetProperty(string key)
        {
            return Properties.Find(key)?.Value;
        }

        /// <summary>die durch ; getrennten Werte, null, wenn es die Eigenschaft nicht gibt</summary>
        public List<string> GetPropertyList(string key)
        {
            // E.g. "a; ;b" gives ["a", "b"]. An empty value gives an empty list.
            return GetProperty(key)?.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }

        /// <summary>Ja/Nein-Eigenschaft (TRUE, J, JA, 1), ohne Angabe defaultValue</summary>
        public bool GetBoolProperty(string key, bool defaultValue)
        {
            var value = GetProperty(key)?.Trim();
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            // Any other value gives false, e.g. "NEIN" or "yes".
            return new[] { "TRUE", "J", "JA", "1" }.Contains(value, StringComparer.OrdinalIgnoreCase);
        }
    }
}
