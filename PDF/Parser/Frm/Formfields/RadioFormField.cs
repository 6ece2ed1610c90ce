using System.Xml.Serialization;
using LorleVel;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Optionsfelder zu den Einträgen Values, neben- oder untereinander; mit MultiSelection mehrere wählbar
    /// </summary>
    public class RadioFormField : FormField
    {
        /// <summary>
        /// Starts empty, so a group without Values in the file has no entries.
        /// </summary>
        public PropertyList Values { get; set; } = new PropertyList();

        /// <summary>Eintrag mit freier Eingabe; ohne ihn null</summary>
        public RadioSonstige Sonstige { get; set; }

        [XmlAttribute]
        public Orientation Orientation { get; set; }

        /// <summary>
        /// False allows only one entry to be chosen.
        /// </summary>
        [XmlAttribute]
        public bool MultiSelection { get; set; }

        public override FieldType FieldType => FieldType.Radiobutton;
    }
}
