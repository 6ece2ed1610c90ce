using System;

namespace PDF.Parser
{
    /// <summary>
    /// Fehler beim Erstellen oder Zurückschreiben eines Befundes; Type sagt, wobei er auftrat ("TEMPLATE", "ADDNEW", "TABLENOTDEFINED", ...)
    /// </summary>
    public class BefundException : Exception
    {
        public BefundException(string type, string message) : base(message)
        {
            // Callers compare Type exactly, e.g. ParserRecordSet tolerates "TABLENOTDEFINED".
            Type = type;
        }

        public string Type { get; }
    }
}
