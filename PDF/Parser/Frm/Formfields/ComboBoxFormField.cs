using System.Xml.Serialization;
using LorleVel;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Auswahlliste mit festen Einträgen (Values) oder Einträgen aus dem Skript (LOOKUP); Editable erlaubt freie Eingabe
    /// </summary>
    public class ComboBoxFormField : FormField
    {
        [XmlAttribute]
        public bool Editable { get; set; }

        [XmlAttribute]
        public bool Searchable { get; set; }

        /// <summary>
        /// Starts empty, so a field without Values in the file has no fixed entries.
        /// </summary>
        public PropertyList Values { get; set; } = new PropertyList();

        public override FieldType FieldType => FieldType.Combobox;
    }
}
