using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Tabelle der Vorlagenkonfiguration: eine Abfrage (SqlSelect) mit ihren Parametern, die als Variable TableName
    /// geladen wird, die Haupttabelle (Master) des Befundes, oder eine Tabelle der Datensätze mit zusätzlicher
    /// Bedingung (Condition) und Standardwerten (Defaults)
    /// </summary>
    public class ParserTable
    {
        private string sqlSelect;
        private string condition;

        /// <summary>für das Lesen der Konfiguration (XML)</summary>
        public ParserTable()
        {
        }

        public ParserTable(string tableName, string sqlSelect) : this(tableName, sqlSelect, new List<ParserParameter>())
        {
        }

        public ParserTable(string tableName, string sqlSelect, List<ParserParameter> parameters)
        {
            TableName = tableName;
            SqlSelect = sqlSelect;
            Parameters = parameters;
        }

        [XmlAttribute]
        public string TableName { get; set; }

        /// <summary>Haupttabelle: ihr erster Datensatz ist der Datensatz des Befundes</summary>
        [XmlAttribute]
        public bool Master { get; set; }

        /// <summary>
        /// The setter keeps SqlSelectSpecified in step. XmlSerializer uses the XxxSpecified pattern
        /// to omit a null element and to mark it present when read. LoadTables only loads
        /// non-master tables whose flag is set.
        /// </summary>
        public string SqlSelect
        {
            get => sqlSelect;
            set
            {
                sqlSelect = value;
                SqlSelectSpecified = value != null;
            }
        }

        [XmlIgnore]
        public bool SqlSelectSpecified { get; set; }

        /// <summary>
        /// Same pattern as SqlSelect: ConditionSpecified follows whether a value was assigned.
        /// </summary>
        public string Condition
        {
            get => condition;
            set
            {
                condition = value;
                ConditionSpecified = value != null;
            }
        }

        [XmlIgnore]
        public bool ConditionSpecified { get; set; }

        /// <summary>
        /// These defaults keep the lists non-null when the XML has no such elements. The
        /// three-argument constructor can still assign null.
        /// </summary>
        [XmlArrayItem("Parameter")]
        public List<ParserParameter> Parameters { get; set; } = new List<ParserParameter>();

        [XmlArrayItem("Default")]
        public BindingList<TemplateField> Defaults { get; set; } = new BindingList<TemplateField>();
    }
}
