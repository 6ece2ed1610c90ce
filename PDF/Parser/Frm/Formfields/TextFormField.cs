using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Eingabefeld, mit Prüfung der Eingabe (Zahl, Datum, Zeit), Zeilenzahl und Einheit
    /// </summary>
    public class TextFormField : FormField
    {
        /// <summary>
        /// Starts with the default validation, so it is not null when the file has no Validation
        /// element.
        /// </summary>
        [XmlElement]
        public TextValidation Validation { get; set; } = new TextValidation();

        /// <summary>
        /// A field is single-line unless the file sets RowCount.
        /// </summary>
        [XmlAttribute]
        public int RowCount { get; set; } = 1;

        [XmlAttribute]
        public string Unit { get; set; }

        public override FieldType FieldType => FieldType.Text;
    }
}
