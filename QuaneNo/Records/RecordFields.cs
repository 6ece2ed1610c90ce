using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    /// <summary>
    /// Datensatz einer beliebigen Abfrage: jedes gelesene Feld mit Namen und Wert
    /// </summary>
    public class RecordFields : RecordBase, LorleVel.ISelectable
    {
        public List<DataField> Fields { get; } = new List<DataField>();

        /// <summary>
        /// Every column is kept in reader order and nothing reaches the base class. Duplicate names
        /// keep both entries, and GetValue returns the first.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            Fields.Add(new DataField { Name = propName, Value = reader.IsDBNull(index) ? null : reader.GetValue(index) });
            return true;
        }

        // Wert des Felds, ohne Beachtung der Groß-/Kleinschreibung
        public override object GetValue(string paramName)
        {
            return Fields.FirstOrDefault(f => string.Equals(f.Name, paramName, StringComparison.OrdinalIgnoreCase))?.Value;
        }

        public override object GetValueIC(string paramName)
        {
            return GetValue(paramName);
        }

        // Auswahl einer Zeile (ActSql): das erste Feld als Schlüssel, die Werte der Felder als Name
        public object GetKey() => Fields.FirstOrDefault()?.Value;

        /// <summary>
        /// Null values join as empty text, so the values 5, null and "x" give "5  x".
        /// </summary>
        public object GetName() => string.Join(" ", Fields.Select(f => f.Value));
    }
}
