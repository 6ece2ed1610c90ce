using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Kontrollkästchen; ValueChecked und ValueUnchecked sind die Werte für angehakt und nicht angehakt, mit
    /// ValueNullAllowed gibt es einen dritten Zustand mit dem Wert ValueNull
    /// </summary>
    public class CheckBoxFormField : FormField
    {
        [XmlAttribute]
        public string ValueChecked { get; set; }

        [XmlAttribute]
        public string ValueUnchecked { get; set; }

        [XmlAttribute]
        public string ValueNull { get; set; }

        /// <summary>
        /// An attribute missing from the file leaves this false, and ValueNull is then not used.
        /// </summary>
        [XmlAttribute]
        public bool ValueNullAllowed { get; set; }

        /// <summary>
        /// Fixed for the class and not read from the file.
        /// </summary>
        public override FieldType FieldType => FieldType.Checkbox;
    }
}
