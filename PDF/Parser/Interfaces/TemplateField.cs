using System.Collections.Generic;
using System.Xml.Serialization;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Feld der Vorlagenkonfiguration: zum Dokumentfeld TemplateName die Skripte zum Befüllen (Script, Ergebnis VALUE
    /// und weitere in CalculatedValues), zum Zurückschreiben in die Datenbank (WritebackScript, Ziele TABELLE.FELD)
    /// und die Dokumentfunktionen (DocScript). Bei Standardwerten einer Tabelle sagt When, wann sie gelten.
    /// </summary>
    public class TemplateField : IParserField
    {
        /// <summary>für das Lesen der Konfiguration (XML)</summary>
        public TemplateField()
        {
        }

        /// <summary>
        /// Copies configuration and PageDependent only. CalculatedValues and FieldTag are not
        /// copied, so CopyPages clones start without script results.
        /// </summary>
        public TemplateField(TemplateField source)
        {
            TemplateName = source.TemplateName;
            When = source.When;
            FieldType = source.FieldType;
            Mandatory = source.Mandatory;
            ReadOnly = source.ReadOnly;
            Visible = source.Visible;
            RowConfig = source.RowConfig;
            FieldWidth = source.FieldWidth;
            Script = source.Script;
            WritebackScript = source.WritebackScript;
            DocScript = source.DocScript;
            PageDependent = source.PageDependent;
        }

        #region Konfiguration

        [XmlAttribute]
        public string TemplateName { get; set; }

        /// <summary>Standardwerte einer Tabelle: ONADD, BEFORECOPY, AFTERCOPY, BEFOREPOST, AFTERPOST, ONREMOVE</summary>
        [XmlAttribute]
        public string When { get; set; }

        [XmlAttribute]
        public FieldType FieldType { get; set; }

        [XmlAttribute]
        public bool Mandatory { get; set; }

        [XmlAttribute]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Fields without the attribute are visible.
        /// </summary>
        [XmlAttribute]
        public bool Visible { get; set; } = true;

        [XmlAttribute]
        public int RowConfig { get; set; }

        [XmlAttribute]
        public int FieldWidth { get; set; }

        /// <summary>
        /// The three scripts have no XmlAttribute, so they are written as elements and can span
        /// several lines.
        /// </summary>
        public string Script { get; set; }

        public string WritebackScript { get; set; }

        public string DocScript { get; set; }

        #endregion

        #region Laufzeit

        /// <summary>Ergebnisse der Skripte (VALUE, READONLY, LOOKUP, ...)</summary>
        [XmlIgnore]
        public Dictionary<string, object> CalculatedValues { get; } = new Dictionary<string, object>();

        /// <summary>das Feld gehört zu einer Seite (sein WritebackScript schreibt in den Datensatz der Seite: *P)</summary>
        [XmlIgnore]
        public bool PageDependent { get; set; }

        /// <summary>
        /// Alias of TemplateName; setting Name renames the field.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get => TemplateName;
            set => TemplateName = value;
        }

        [XmlIgnore]
        public string FieldName => TemplateName;

        [XmlIgnore]
        public object FieldTag { get; set; }

        #endregion

        public override string ToString()
        {
            return TemplateName;
        }
    }
}
