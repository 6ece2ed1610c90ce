using System;
using System.Collections.Generic;
using System.Linq;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Verweis eines Skripts auf ein Datenbankfeld: TABELLE.FELD (erster Datensatz), TABELLE*n.FELD (n-ter Datensatz),
    /// TABELLE*P.FELD (der Datensatz der Seite page) oder TABELLE*.FELD (alle Datensätze)
    /// </summary>
    public class ParserRecord
    {
        /// <summary>
        /// "AUFTRAG*2.DATUM" gives Properties [AUFTRAG, DATUM], RecordNo 1 and FieldName DATUM.
        /// With page 3, "AUFTRAG*P.DATUM" gives RecordNo 2. Without a star RecordNo is 0.
        /// </summary>
        public ParserRecord(string term, int page)
        {
            // A term without a dot yields a single entry, which is then both table and field name.
            Properties = term.Split('.').Select(p => p.Trim()).ToList();
            RecordNo = 0;
            var table = Properties[0];
            var star = table.IndexOf('*');
            if (star >= 0)
            {
                Properties[0] = table.Substring(0, star).Trim();
                var number = table.Substring(star + 1).Trim();
                if (number.Length == 0)
                    RecordNo = -1;
                else if (number.Equals("P", StringComparison.OrdinalIgnoreCase))
                    RecordNo = page - 1;
                else
                    RecordNo = int.TryParse(number, out var n) ? n - 1 : null;
            }
            FieldName = Properties[Properties.Count - 1];
        }

        /// <summary>Tabelle, dann der Weg zum Feld</summary>
        public List<string> Properties { get; }

        /// <summary>Index des Datensatzes, -1 für alle, null, wenn er nicht lesbar ist</summary>
        public int? RecordNo { get; }

        public string FieldName { get; set; }
    }
}
