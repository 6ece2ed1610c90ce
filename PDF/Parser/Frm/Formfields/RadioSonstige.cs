using System.Xml.Serialization;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Eintrag "Sonstige" einer Optionsgruppe: wird er gewählt, erscheint ein Textfeld für die freie Eingabe
    /// </summary>
    public class RadioSonstige
    {
        /// <summary>Text des Eintrags</summary>
        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>Wert, der dem frei eingegebenen Text vorangeht</summary>
        [XmlAttribute]
        public string TagValue { get; set; }
    }
}
