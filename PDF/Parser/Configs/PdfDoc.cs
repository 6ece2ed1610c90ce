using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorleVel;
using PDF.Parser.Interfaces;
using PDF.Parser.ParserControls;
using Xfinium.Pdf.Core.Cos;

namespace PDF.Parser.Configs
{
    /// <summary>
    /// PDF-Vorlage mit AcroForm-Feldern; ihre Eigenschaften stehen im Info-Verzeichnis des PDF (/CONFIGFILES,
    /// /PARAMS, /OPENPDF, /DOCUMENTTYPE, /JAVASCRIPT, ...). Befüllt wird eine frische Kopie der Vorlage (PrepareDestination).
    /// </summary>
    public class PdfDoc : ParserDocument
    {
        private readonly PropertyList properties;

        public PdfDoc(FileInfo fileInfo, string configFolder) : base(fileInfo, configFolder)
        {
            // The template is read fully into memory, so the file is not held open and
            // SaveTemplate can overwrite it.
            Document = Open();
            properties = new PropertyList();
            var info = Document.DocumentInformation.CosDictionary;
            // Entries with a null value are skipped. The others are kept as their ToString text.
            foreach (var key in info.Keys)
                if (info[key] != null)
                    properties.Items.Add(new PropertyItem(key, info[key].ToString()));
            RefreshConfig();
        }

        public PdfControl Document { get; private set; }

        public override IDocView DocView => Document;

        public override PropertyList Properties => properties;

        /// <summary>die Seiten der Konfiguration</summary>
        public override List<IParserPage> Tabs => MainConfig.TemplatePages.Cast<IParserPage>().ToList();

        /// <summary>lädt die Vorlage neu, das Befüllen beginnt mit ihren leeren Feldern</summary>
        public void PrepareDestination()
        {
            // Every change to the previous Document is dropped. The property list keeps values set
            // through ChangeProperty.
            Document = Open();
        }

        public void Save(string fileName)
        {
            Document.Save(fileName);
        }

        public override void ChangeProperty(string propertyName, string propertyValue)
        {
            properties.SetValue(propertyName, propertyValue);
            // The value goes both into the list and into the open document, so the two stay alike.
            Document.DocumentInformation.CosDictionary[propertyName] = new PdfCosString(propertyValue);
        }

        /// <summary>schreibt die Vorlage mit ihren Eigenschaften</summary>
        public override void SaveTemplate(string file = null)
        {
            // This starts from a fresh copy of the file, so values filled into Document never
            // reach the template; only the property list is written.
            var template = Open();
            foreach (var property in properties.Items)
                template.DocumentInformation.CosDictionary[property.Key] = new PdfCosString(property.Value);
            template.Save(file ?? TemplateFilename);
        }

        /// <summary>legt zu jedem Feld jeder Seite ein Vorlagenfeld an</summary>
        public override void PresetTypes()
        {
            // Page indexes of the PDF are used as template page indexes. PresetField adds template
            // pages as needed.
            for (var page = 0; page < Document.Pages.Count; page++)
                foreach (var field in Document.Pages[page].Fields)
                    PresetField(page, field.Name, FieldType.Field);
        }

        /// <summary>die Skriptdatei (/JAVASCRIPT), die beim Speichern ins PDF kommt</summary>
        public override IEnumerable<string> GetRequiredFiles()
        {
            var javaScript = GetProperty("/JAVASCRIPT")?.Value;
            // Empty when the property is missing or blank.
            return string.IsNullOrWhiteSpace(javaScript) ? new List<string>() : new List<string> { javaScript };
        }

        private PdfControl Open()
        {
            return new PdfControl(new MemoryStream(File.ReadAllBytes(TemplateFilename)));
        }
    }
}
