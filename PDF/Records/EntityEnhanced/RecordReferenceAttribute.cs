using System;

namespace PDF.Records.EntityEnhanced
{
    /// <summary>
    /// Kennung der Datensatzklasse für die Formulare
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RecordReferenceAttribute : Attribute
    {
        /// <summary>
        /// Identifies the record class for the forms. Subclasses do not inherit the attribute.
        /// </summary>
        public string DatabaseGuid { get; set; }
    }
}
