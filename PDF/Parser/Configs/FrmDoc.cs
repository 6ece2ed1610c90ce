/*
 * A form template whose tabs and properties come from the form document that the constructor
 * loads, while the template configuration comes from the base class. The form view to fill is set
 * separately with PrepareDestination and is exposed as the document view.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorleVel;
using PDF.Parser.Frm;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Configs
{
    /// <summary>
    /// Formularvorlage (.frm, siehe FrmDocument); befüllt wird die Ansicht, die PrepareDestination bekommt
    /// </summary>
    public class FrmDoc : ParserDocument
    {
        public FrmDoc(FileInfo fileInfo, string configFolder, bool inConfigMode) : base(fileInfo, configFolder)
        {
            InConfigMode = inConfigMode;
            // Must run before RefreshConfig, because the base reads the configuration file list
            // through Properties. Properties returns Document.Properties and would fail while
            // Document is still null.
            Document = FrmDocument.Load(fileInfo.FullName);
            RefreshConfig();
        }

        public FrmDocument Document { get; }

        public IFormView FormView { get; private set; }

        public override IDocView DocView => FormView;

        public override PropertyList Properties => Document.Properties;

        public override List<IParserPage> Tabs => Document.Tabs.Cast<IParserPage>().ToList();

        public void PrepareDestination(IFormView view)
        {
            FormView = view;
        }

        public override void ChangeProperty(string propertyName, string propertyValue)
        {
            Document.Properties.SetValue(propertyName, propertyValue);
        }

        public override void SaveTemplate(string file = null)
        {
            Document.Save(file ?? TemplateFilename);
        }

        /// <summary>legt zu jedem Feld des Formulars ein Vorlagenfeld auf der ersten Seite an</summary>
        public override void PresetTypes()
        {
            // Every field of every tab is preset on template page 0. A field already there keeps
            // its scripts, but its type is overwritten.
            foreach (var field in Document.Tabs.SelectMany(p => p.GetAllFields()))
                PresetField(0, field.FieldName, field.FieldType);
        }

        /// <summary>die Bilder der Registerkarten und Schaltflächen</summary>
        public override IEnumerable<string> GetRequiredFiles()
        {
            var buttons = Document.Tabs.SelectMany(p => p.GetAllFields()).OfType<ButtonFormField>().Select(p => p.IconFile);
            // Tab icons come first, then button icons. Blank entries are dropped, and duplicates
            // are removed with a case-sensitive comparison.
            return Document.Tabs.Select(p => p.IconFile).Concat(buttons).Where(p => !string.IsNullOrWhiteSpace(p)).Distinct().ToList();
        }
    }
}
