using System.Xml.Serialization;

namespace PDF.Parser.Frm
{
    /// <summary>
    /// Prüfung der Eingabe eines Textfeldes: Art (Zahl, Datum, Zeit), Nachkommastellen einer Zahl, höchste Länge
    /// </summary>
    public class TextValidation
    {
        /// <summary>
        /// Without the attribute this is NONE, the first value.
        /// </summary>
        [XmlAttribute]
        public Validationtype Type { get; set; }

        /// <summary>Nachkommastellen einer Zahl; 0 = ganze Zahl</summary>
        [XmlAttribute]
        public int Digits { get; set; }

        /// <summary>höchste Zahl der Zeichen; 0 = ohne Grenze</summary>
        [XmlAttribute]
        public int MaxLength { get; set; }
    }
}
