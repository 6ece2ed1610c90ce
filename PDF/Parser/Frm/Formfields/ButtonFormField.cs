using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Schaltfläche mit Bild (Datei im Vorlagenordner); ihre Aktion ist die Dokumentfunktion ON_ACTION
    /// </summary>
    public class ButtonFormField : FormField
    {
        [XmlAttribute]
        public string IconFile { get; set; }

        /// <summary>
        /// Fixed for the class. FormField marks FieldType as XmlIgnore, so it is not read from the
        /// file.
        /// </summary>
        public override FieldType FieldType => FieldType.Button;
    }
}
