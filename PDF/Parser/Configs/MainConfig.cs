using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Configs
{
    /// <summary>
    /// Konfiguration einer Vorlage, eine XML-Datei im Vorlagenordner (Eigenschaft /CONFIGFILES der Vorlage):
    /// <code>
    /// &lt;MainConfig Version="1"&gt;
    ///   &lt;TemplatePages&gt;&lt;TemplatePage PageNr="0" Name="P0"&gt;&lt;TemplateFields&gt;
    ///     &lt;TemplateField TemplateName="NAME"&gt;&lt;Script&gt;VALUE = [OBJEKT.NAME];&lt;/Script&gt;
    ///       &lt;WritebackScript&gt;OBJEKT.NAME = This.VALUE;&lt;/WritebackScript&gt;&lt;/TemplateField&gt;
    ///   &lt;/TemplateFields&gt;&lt;/TemplatePage&gt;&lt;/TemplatePages&gt;
    ///   &lt;TemplateGlobals&gt;&lt;TemplateField TemplateName="JAHR"&gt;&lt;Script&gt;VALUE = YEAR(TODAY());&lt;/Script&gt;&lt;/TemplateField&gt;&lt;/TemplateGlobals&gt;
    ///   &lt;ParserTables&gt;&lt;ParserTable TableName="OBJEKT" Master="true"&gt;
    ///     &lt;SqlSelect&gt;SELECT * FROM OBJEKT WHERE ID=@ID&lt;/SqlSelect&gt;
    ///     &lt;Parameters&gt;&lt;Parameter Name="@ID" Script="[MasterRecord.ObjektId]" /&gt;&lt;/Parameters&gt;
    ///   &lt;/ParserTable&gt;&lt;/ParserTables&gt;
    /// &lt;/MainConfig&gt;
    /// </code>
    /// </summary>
    public class MainConfig : IParserConfig
    {
        /// <summary>
        /// Built once and shared, since constructing an XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(MainConfig));

        [XmlAttribute]
        public float Version { get; set; }

        [XmlArrayItem("TemplatePage")]
        public BindingList<TemplatePage> TemplatePages { get; set; } = new BindingList<TemplatePage>();

        [XmlArrayItem("TemplateField")]
        public BindingList<TemplateField> TemplateGlobals { get; set; } = new BindingList<TemplateField>();

        [XmlArrayItem("ParserTable")]
        public List<ParserTable> ParserTables { get; set; } = new List<ParserTable>();

        /// <summary>die Datei, aus der die Konfiguration gelesen wurde</summary>
        [XmlIgnore]
        public string FileName { get; set; }

        public TemplateField GetTemplateFeld(string name)
        {
            // Matched without regard to case; the first hit in page order wins.
            return TemplatePages.SelectMany(p => p.TemplateFields)
                .FirstOrDefault(p => string.Equals(p.TemplateName, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>die masterIndex-te Haupttabelle, null, wenn es keine weitere gibt</summary>
        public ParserTable GetMaster(int masterIndex)
        {
            // masterIndex counts only the tables marked Master, so 1 is the second of them.
            return ParserTables.Where(p => p.Master).ElementAtOrDefault(masterIndex);
        }

        /// <summary>vergisst die berechneten Werte der Tabellenparameter</summary>
        public void ResetParserTables()
        {
            foreach (var parameter in ParserTables.SelectMany(p => p.Parameters))
                parameter.Value = null;
        }

        public static MainConfig Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                var config = (MainConfig)Serializer.Deserialize(stream);
                // FileName is not part of the XML, so it is set after reading.
                config.FileName = fileName;
                return config;
            }
        }

        public void Save(string fileName)
        {
            // File.Create replaces an existing file.
            using (var stream = File.Create(fileName))
                Serializer.Serialize(stream, this);
            // Updated only after the file has been written without error.
            FileName = fileName;
        }
    }
}
