using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Feld eines Formulars (.frm); die Ansicht (IFormView.AddControl) macht daraus ein Steuerelement. FieldName ist
    /// der Name des Vorlagenfeldes, ohne Angabe der Name des Feldes.
    /// </summary>
    public abstract class FormField : IParserField
    {
        private string fieldName;

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string FieldName
        {
            // Without its own FieldName the field uses Name. Setting null goes back to that.
            get => fieldName ?? Name;
            set => fieldName = value;
        }

        [XmlAttribute]
        public string Label { get; set; }

        [XmlAttribute]
        public bool Mandatory { get; set; }

        [XmlAttribute]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Fields are visible unless the file sets Visible="false".
        /// </summary>
        [XmlAttribute]
        public bool Visible { get; set; } = true;

        [XmlAttribute]
        public int RowConfig { get; set; }

        [XmlAttribute]
        public int FieldWidth { get; set; }

        /// <summary>
        /// Runtime only; never written to or read from the file.
        /// </summary>
        [XmlIgnore]
        public object FieldTag { get; set; }

        [XmlIgnore]
        public abstract FieldType FieldType { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
