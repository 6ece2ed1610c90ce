using System.Xml.Serialization;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Parameter einer Tabelle der Vorlagenkonfiguration (@ID, @OBJEKT, ...); Script ist ein Ausdruck, aus dem der
    /// Parser vor dem Laden den Wert berechnet, etwa [MasterRecord.ObjektId]
    /// </summary>
    public class ParserParameter
    {
        /// <summary>für das Lesen der Konfiguration (XML)</summary>
        public ParserParameter()
        {
        }

        public ParserParameter(string name)
        {
            Name = name;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Script { get; set; }

        /// <summary>
        /// Not serialized; CalculateParameters recomputes it from Script before each load, and
        /// leaves it unchanged if Script is blank.
        /// </summary>
        [XmlIgnore]
        public object Value { get; set; }
    }
}
