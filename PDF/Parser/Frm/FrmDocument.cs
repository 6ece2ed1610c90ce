using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LorleVel;
using PDF.Parser.Frm.Formfields;

namespace PDF.Parser.Frm
{
    /// <summary>
    /// Inhalt einer Formulardatei (.frm), XML:
    /// <code>
    /// &lt;Formular&gt;
    ///   &lt;Properties&gt;&lt;Property Key="/FORMULARNAME" Value="Messprotokoll" /&gt;&lt;Property Key="/CONFIGFILES" Value="mess.xml" /&gt;&lt;/Properties&gt;
    ///   &lt;Tabs&gt;&lt;Tab Name="ALLG" Label="Allgemein" IconFile="allg.png"&gt;
    ///     &lt;Text Name="NAME" Label="Name" /&gt;&lt;CheckBox Name="OK" Label="in Ordnung" /&gt;
    ///     &lt;Container Name="G1" Label="Gruppe" Orientation="Horizontal"&gt;&lt;Text Name="WERT" Unit="%" /&gt;&lt;/Container&gt;
    ///   &lt;/Tab&gt;&lt;/Tabs&gt;
    /// &lt;/Formular&gt;
    /// </code>
    /// Die Feldarten: Text, ComboBox, ListBox, CheckBox, Radio, Picture, Button, Container.
    /// </summary>
    [XmlRoot("Formular")]
    public class FrmDocument
    {
        /// <summary>
        /// One serializer is built once and shared, because building an XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(FrmDocument));

        public PropertyList Properties { get; set; } = new PropertyList();

        [XmlArrayItem("Tab")]
        public List<FormTab> Tabs { get; set; } = new List<FormTab>();

        public static FrmDocument Load(string fileName)
        {
            // A malformed file throws InvalidOperationException from Deserialize.
            using (var stream = File.OpenRead(fileName))
                return (FrmDocument)Serializer.Deserialize(stream);
        }

        public void Save(string fileName)
        {
            // File.Create empties an existing file before writing.
            using (var stream = File.Create(fileName))
                Serializer.Serialize(stream, this);
        }
    }
}
