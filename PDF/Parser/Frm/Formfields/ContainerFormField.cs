/*
 * A group of form fields that XmlSerializer reads and writes with its children nested directly as
 * elements, so a Container can hold further Containers; FormTab.AddAll walks Controls recursively,
 * which makes these nested fields visible to FindField.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Gruppe von Feldern, neben- oder untereinander, auf- und zuklappbar (Collapsed), Mini ohne Titelzeile
    /// </summary>
    public class ContainerFormField : FormField
    {
        [XmlAttribute]
        public Orientation Orientation { get; set; }

        [XmlAttribute]
        public bool Mini { get; set; }

        [XmlAttribute]
        public bool Collapsed { get; set; }

        /// <summary>
        /// The element name picks the concrete field class, for example Unit="%" on a Text element
        /// becomes a TextFormField; only these eight names map to field types in Controls.
        /// </summary>
        [XmlElement("Text", typeof(TextFormField))]
        [XmlElement("ComboBox", typeof(ComboBoxFormField))]
        [XmlElement("ListBox", typeof(ListBoxFormField))]
        [XmlElement("CheckBox", typeof(CheckBoxFormField))]
        [XmlElement("Radio", typeof(RadioFormField))]
        [XmlElement("Picture", typeof(PictureFormField))]
        [XmlElement("Button", typeof(ButtonFormField))]
        [XmlElement("Container", typeof(ContainerFormField))]
        public List<FormField> Controls { get; set; } = new List<FormField>();

        public override FieldType FieldType => FieldType.Group;
    }
}
