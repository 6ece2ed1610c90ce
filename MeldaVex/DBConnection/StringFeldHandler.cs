/*
 * Keeps named values in a record's text field as lines of the form NAME=value. Each read or write
 * parses the whole text into a dictionary whose names ignore case, changes it, and formats it back
 * with "\n" between lines. An empty set of values is stored as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Liest und schreibt benannte Werte im Stringfeld eines Datensatzes (Zeilen "NAME=Wert")
    /// </summary>
    public class StringFeldHandler
    {
        private readonly IStringFeldRecord record;

        public StringFeldHandler(IStringFeldRecord record)
        {
            this.record = record;
        }

        public string StringFeld => record.Stringfeld;

        public string GetValue(string name)
        {
            return Parse(record.Stringfeld).TryGetValue(name, out var value) ? value : null;
        }

        public void SetValue(string name, string value)
        {
            var values = Parse(record.Stringfeld);
            // A null value removes the name; if no values remain, Format stores null in the field.
            if (value == null)
                values.Remove(name);
            else
                values[name] = value;
            record.Stringfeld = Format(values);
        }

        // übernimmt die Werte des neuen Stringfelds in das bestehende
        public string MergeValue(object oldValue, object newValue)
        {
            // Values from the new text win for names present in both, whatever their case, and the
            // existing spelling of the name is kept: old "A=1\nB=2" merged with new "b=3" gives
            // "A=1\nB=3".
            var values = Parse(oldValue?.ToString());
            foreach (var kv in Parse(newValue?.ToString()))
                values[kv.Key] = kv.Value;
            return Format(values);
        }

        private static Dictionary<string, string> Parse(string text)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in (text ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pos = line.IndexOf('=');
                // Lines without '=', or starting with '=', are dropped. The name is trimmed but
                // the value is kept as written and may itself contain '='. A later line with the
                // same name overwrites an earlier one.
                if (pos > 0)
                    values[line.Substring(0, pos).Trim()] = line.Substring(pos + 1);
            }
            return values;
        }

        private static string Format(Dictionary<string, string> values)
        {
            return values.Count == 0 ? null : string.Join("\n", values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}
