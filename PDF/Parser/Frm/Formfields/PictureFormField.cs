using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Bild, mit Signature eine Unterschrift
    /// </summary>
    public class PictureFormField : FormField
    {
        /// <summary>
        /// False means a plain picture.
        /// </summary>
        [XmlAttribute]
        public bool Signature { get; set; }

        public override FieldType FieldType => FieldType.Image;
    }
}
