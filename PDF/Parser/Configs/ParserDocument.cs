/*
 * Base of a template that a parser fills. Subclasses supply the properties, pages and view, and
 * this class turns the property /CONFIGFILES into configuration objects loaded from the
 * configuration folder. RefreshConfig keeps each file's configuration in Configs and a combined
 * configuration in MainConfig. Lookups and presets go through MainConfig, while renames and saving
 * go through the per-file configurations. Subclasses must make Properties usable before they call
 * RefreshConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using LorleVel;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Configs
{
    /// <summary>
    /// Vorlage, die ein Parser befüllt (PDF oder Formular): ihre Eigenschaften und ihre Konfiguration. Die
    /// Konfigurationsdateien nennt die Eigenschaft /CONFIGFILES (durch ; getrennt), sie liegen im Konfigurationsordner.
    /// </summary>
    public abstract class ParserDocument : IDocument
    {
        protected ParserDocument(FileInfo fileInfo, string configFolder)
        {
            FileInfo = fileInfo;
            // Without a configuration folder, the configuration files are looked up next to the
            // template.
            ConfigFolder = configFolder ?? fileInfo.DirectoryName;
        }

        #region IConfigFilesHolder

        public FileInfo FileInfo { get; }

        public string TemplateFilename => FileInfo.FullName;

        public string ConfigFolder { get; }

        /// <summary>die ganze Konfiguration: die einzige Datei oder alle Dateien zusammen</summary>
        public IParserConfig MainConfig { get; private set; }

        /// <summary>die Konfigurationsdateien einzeln</summary>
        public List<IParserConfig> Configs { get; private set; }

        public bool InConfigMode { get; set; }

        public void SaveConfig()
        {
            // Each configuration is written back to the file it was loaded from; a merged
            // MainConfig is never written itself.
            foreach (var config in Configs.OfType<MainConfig>())
                config.Save(config.FileName);
        }

        /// <summary>das Vorlagenfeld name der Seite pos</summary>
        public TemplateField GetTemplateField(string name, int pos = 0)
        {
            // Returns null when no configuration is loaded yet, when pos is past the last page, or
            // when the field found is not a TemplateField.
            return MainConfig?.TemplatePages.ElementAtOrDefault(pos)?.FindField(name) as TemplateField;
        }

        #endregion

        #region IDocument

        public abstract IDocView DocView { get; }

        public abstract PropertyList Properties { get; }

        public abstract List<IParserPage> Tabs { get; }

        public abstract void PresetTypes();

        public abstract void ChangeProperty(string propertyName, string propertyValue);

        public abstract void SaveTemplate(string file = null);

        public abstract IEnumerable<string> GetRequiredFiles();

        public PropertyItem GetProperty(string key)
        {
            return Properties?.Find(key);
        }

        /// <summary>die durch ; getrennten Werte der Eigenschaft, null, wenn die Vorlage sie nicht hat</summary>
        public List<string> GetSplittedStringProperty(string propertyname)
        {
            // For "a.xml; ;b.xml " this yields ["a.xml", "b.xml"]; a missing property or value
            // gives null rather than an empty list.
            return GetProperty(propertyname)?.Value?.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }

        /// <summary>liest die Konfigurationsdateien neu</summary>
        public void RefreshConfig()
        {
            // Without /CONFIGFILES the list is empty; a listed file that cannot be opened makes
            // File.OpenRead throw.
            Configs = (GetSplittedStringProperty("/CONFIGFILES") ?? new List<string>())
                .Select(p => (IParserConfig)global::PDF.Parser.Configs.MainConfig.Load(Path.Combine(ConfigFolder, p))).ToList();
            // With exactly one file, MainConfig is that same object, so SaveConfig writes
            // additions made to it. With no files, Merge yields an empty configuration of version
            // 0.
            MainConfig = Configs.Count == 1 ? Configs[0] : Merge(Configs);
        }

        /// <summary>benennt das Vorlagenfeld in allen Konfigurationen um, ohne neuen Namen wird es gelöscht</summary>
        public void ChangeOrDeleteTemplateField(string oldname, string newname)
        {
            // Works on each file configuration, so SaveConfig persists the change. Names match
            // ignoring case, and the matches are copied with ToList so that removing from fields
            // does not break the enumeration over it.
            foreach (var config in Configs)
            foreach (var fields in config.TemplatePages.Select(p => p.TemplateFields).Append(config.TemplateGlobals))
            foreach (var field in fields.Where(p => string.Equals(p.TemplateName, oldname, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                // A null or empty new name deletes the field instead of renaming it.
                if (string.IsNullOrEmpty(newname))
                    fields.Remove(field);
                else
                    field.TemplateName = newname;
            }
        }

        #endregion

        /// <summary>das Vorlagenfeld name der Seite page, angelegt, wenn es noch keines gibt</summary>
        protected TemplateField PresetField(int page, string name, FieldType fieldType)
        {
            // Pages are appended until index page exists: page 2 in an empty configuration adds
            // pages numbered 0, 1 and 2. MainConfig must already be loaded.
            while (MainConfig.TemplatePages.Count <= page)
                MainConfig.TemplatePages.Add(new TemplatePage(MainConfig.TemplatePages.Count));
            var templatePage = MainConfig.TemplatePages[page];
            var field = templatePage.FindField(name) as TemplateField;
            if (field == null)
                templatePage.TemplateFields.Add(field = new TemplateField { TemplateName = name });
            field.FieldType = fieldType;
            return field;
        }

        private static IParserConfig Merge(List<IParserConfig> configs)
        {
            // Version is the highest of the files' versions, or 0 for an empty list.
            var result = new MainConfig { Version = configs.Select(p => p.Version).DefaultIfEmpty().Max() };
            foreach (var config in configs)
            {
                // The merged object shares the page, field and table objects of the file
                // configurations, so edits inside them show in both. Its own lists are new, so
                // pages or globals added to it belong to no file.
                foreach (var page in config.TemplatePages)
                    result.TemplatePages.Add(page);
                foreach (var global in config.TemplateGlobals)
                    result.TemplateGlobals.Add(global);
                result.ParserTables.AddRange(config.ParserTables);
            }
            return result;
        }
    }
}
