using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BraneRa;
using LorleVel;
using PDF.Parser.Configs;

namespace PDF.Parser
{
    /// <summary>
    /// Liste der installierten Vorlagen eines Ordners (FrmInstalled.xml): Datei, Version, Vorgängername und nötige
    /// App-Version aus den Eigenschaften jeder Vorlage (/VERSION, /FORMERNAME, /APPVERSION), dazu ihre Konfigurationsdateien.
    /// </summary>
    public class FrmListMaker
    {
        /// <param name="dataProvider">die Datenmodule der Anwendung, für die die Liste entsteht</param>
        public FrmListMaker(IDataModulProvider dataProvider)
        {
            DataProvider = dataProvider;
        }

        public IDataModulProvider DataProvider { get; }

        /// <summary>
        /// Liest die Vorlagen (*.pdf, *.frm) im Ordner der Datei und speichert die Liste in der Datei
        /// </summary>
        /// <param name="inConfigMode">Formulare im Konfigurationsmodus öffnen</param>
        public FrmList StoreFrmList(string fileName, bool inConfigMode)
        {
            // The list is built from the folder of fileName and written to fileName itself.
            var folder = new DirectoryInfo(Path.GetDirectoryName(fileName));
            var list = new FrmList();
            // Both kinds are sorted together by name, so the list order does not depend on the
            // extension.
            foreach (var file in folder.GetFiles("*.pdf").Concat(folder.GetFiles("*.frm")).OrderBy(p => p.Name))
            {
                try
                {
                    // The extension is compared ignoring case. Every file that is not .frm is
                    // opened as a PDF.
                    ParserDocument doc = file.Extension.Equals(".frm", StringComparison.OrdinalIgnoreCase)
                        ? new FrmDoc(file, null, inConfigMode)
                        : new PdfDoc(file, null);
                    list.Formulars.Add(CreateFrmInfo(file, doc.Properties));
                }
                catch (Exception ex)
                {
                    // A template that cannot be opened is reported as a warning and left out; the
                    // list is still written.
                    SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Warning);
                }
            }

            var serializer = new XmlSerializer(typeof(FrmList));
            // An existing list file is overwritten.
            using (var writer = new StreamWriter(fileName))
                serializer.Serialize(writer, list);
            return list;
        }

        /// <summary>
        /// Die gespeicherte Liste, null wenn es die Datei nicht gibt
        /// </summary>
        public static FrmList LoadFrmList(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            var serializer = new XmlSerializer(typeof(FrmList));
            using (var reader = new StreamReader(fileName))
                return (FrmList)serializer.Deserialize(reader);
        }

        private static FrmInfo CreateFrmInfo(FileInfo file, PropertyList properties)
        {
            var info = new FrmInfo { FileName = file.Name, Properties = properties };
            info.FormerName = info.GetProperty("/FORMERNAME");
            info.AppVersion = info.GetProperty("/APPVERSION");
            // Invariant culture: "1.5" gives 1.5. "1,5" does not parse, and Version keeps its
            // default.
            if (double.TryParse(info.GetProperty("/VERSION"), NumberStyles.Float, CultureInfo.InvariantCulture, out var version))
                info.Version = version;
            // The template file comes first, followed by its configuration files.
            info.FileNames.Add(file.Name);
            info.FileNames.AddRange(info.GetPropertyList("/CONFIGFILES") ?? Enumerable.Empty<string>());
            return info;
        }
    }
}
