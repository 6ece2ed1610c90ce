using System.Xml.Serialization;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Spalte einer Formularliste: die Eigenschaft des Datensatzes, ihr Titel und wo sie steht (Text links, rechts,
    /// erstes oder zweites Ankreuzfeld)
    /// </summary>
    public class ListItemProperty
    {
        [XmlAttribute]
        public string PropName { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// The file may use any alias name of the enum, such as Left or CB1.
        /// </summary>
        [XmlAttribute]
        public ListItemPropertyType PropType { get; set; }
    }
}
