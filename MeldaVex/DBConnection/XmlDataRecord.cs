/*
 * Holds the table, state, year and field values of one changed record, and converts them to and
 * from a single-line XML element RECORD. The element has the attributes TABLE, TABID, STATE and
 * JAHR and one FIELD child per value. ToXmlFromRecord fills the values from a record using its
 * table description; FromXmlString rebuilds an instance from that XML. Field names are matched
 * ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Die Werte eines geänderten Datensatzes als XML, so wie sie im Änderungsprotokoll (CHANGES.DATA) stehen
    /// </summary>
    public class XmlDataRecord
    {
        public XmlDataRecord(short? jahr)
        {
            Jahr = jahr;
        }

        public short? Jahr { get; set; }
        public short TableId { get; set; }
        public string TableName { get; set; }
        public short? State { get; set; }
        public List<SqlParameterData> Valuelist { get; } = new List<SqlParameterData>();

        public object GetValue(string name)
        {
            // Returns the first value whose name matches ignoring case, or null when the name is
            // absent.
            return Valuelist.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Value;
        }

        public void SetValue(SqlParameterData value)
        {
            // Removes every entry with the same name in any case, then appends the new one, so the
            // new one ends up last.
            Valuelist.RemoveAll(p => p.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
            Valuelist.Add(value);
        }

        public void SetValue(string name, object value)
        {
            // Keeps an existing parameter object and its field type, changing only its value; only
            // the first match is updated.
            var old = Valuelist.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (old != null)
                old.Value = value;
            else
                Valuelist.Add(new SqlParameterData(name, value));
        }

        /// <summary>
        /// Übernimmt die Felder des Datensatzes nach der Beschreibung seiner Tabelle und liefert das XML
        /// </summary>
        public string ToXmlFromRecord(IRecBase record, TableDescription tableDescription)
        {
            TableName = tableDescription.Tablename;
            TableId = tableDescription.TableId;
            State = (short)record.UpdateState;
            // Field names come from the properties of a DsTable generator, otherwise from the
            // table's parameters with a leading '@' removed. They are upper-cased, so "@Kunde_Id"
            // becomes "KUNDE_ID", and each value is read from the record under that name.
            var fields = tableDescription.SqlGenerator is DsTable dsTable
                ? dsTable.Properties.Select(p => new SqlField(p.SqlFieldName.ToUpper(), p.DbType, p.Size))
                : tableDescription.Parameters.Select(p => new SqlField(p.Name.TrimStart('@').ToUpper(), p.DataTyp, p.Size));
            foreach (var field in fields)
                SetValue(new SqlParameterData(field, record.GetValueIC(field.Name)));
            return ToXmlString();
        }

        /// <summary>
        /// Liest einen Datensatz aus dem XML von ToXmlString; die Werte bekommen den Typ ihres Feldes
        /// </summary>
        public static XmlDataRecord FromXmlString(string xml)
        {
            var root = XElement.Parse(xml);
            // Missing or non-numeric attributes give null; TABID falls back to 0.
            var record = new XmlDataRecord(ParseShort(root.Attribute("JAHR")?.Value))
            {
                TableName = root.Attribute("TABLE")?.Value,
                TableId = ParseShort(root.Attribute("TABID")?.Value) ?? 0,
                State = ParseShort(root.Attribute("STATE")?.Value)
            };
            foreach (var field in root.Elements("FIELD"))
            {
                // A missing or unknown TYPE leaves type at the default DbType value, AnsiString.
                Enum.TryParse(field.Attribute("TYPE")?.Value, out System.Data.DbType type);
                record.Valuelist.Add(new SqlParameterData(new SqlField(field.Attribute("NAME")?.Value, type, 0), field.Value, true));
            }
            return record;
        }

        private static short? ParseShort(string value)
        {
            return short.TryParse(value, out var result) ? result : null;
        }

        public string ToXmlString()
        {
            // Null table name, state or year are written as empty strings, which FromXmlString
            // reads back as null, or 0 for TABID.
            var root = new XElement("RECORD",
                new XAttribute("TABLE", TableName ?? ""),
                new XAttribute("TABID", TableId.ToString()),
                new XAttribute("STATE", State?.ToString() ?? ""),
                new XAttribute("JAHR", Jahr?.ToString() ?? ""),
                Valuelist.Select(p => new XElement("FIELD", new XAttribute("NAME", p.Name), new XAttribute("TYPE", p.DataTyp), p.ToXmlValueString())));
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
