using System.Collections.Generic;
using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Liste von Datensätzen (IParserListBoxControl), Einträge über die Listenfunktionen ONADD, ONEDIT, ONDELETE
    /// </summary>
    public class ListBoxFormField : FormField
    {
        /// <summary>die Spalten der Liste</summary>
        [XmlElement("ListField")]
        public List<ListItemProperty> ListFields { get; set; } = new List<ListItemProperty>();

        /// <summary>
        /// Fixed for the class and not read from the file. Each ListField element is one column, in
        /// file order.
        /// </summary>
        public override FieldType FieldType => FieldType.Listbox;
    }
}
