using System.Collections.Generic;
using System.Xml.Serialization;

namespace PDF.Parser.Configs
{
    /// <summary>
    /// Liste der Vorlagen (FrmInstalled.xml im Vorlagenordner, die Liste des Servers beim Abgleich)
    /// </summary>
    [XmlRoot("FrmList")]
    public class FrmList
    {
        /// <summary>
        /// Serialized as Formulars containing one Formular element per entry.
        /// </summary>
        [XmlArrayItem("Formular")]
        public List<FrmInfo> Formulars { get; set; } = new List<FrmInfo>();
    }
}
