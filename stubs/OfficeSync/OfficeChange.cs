// Stands in for the office program: one row change as the office program logs it (CHANGES of the office database).
using System.Collections.Generic;

namespace OfficeSync
{
    public class OfficeChange
    {
        public int Id { get; set; }

        public short TabId { get; set; }

        public string Table { get; set; }

        // 1 insert, 2 update, 4 delete
        public short State { get; set; }

        public short? Jahr { get; set; }

        // the record id the change refers to
        public int Referenzid { get; set; }

        // field name -> (DbType name, value as text; null is [NULL])
        public Dictionary<string, (string Type, string Value)> Fields { get; } = new Dictionary<string, (string Type, string Value)>();

        public OfficeChange Field(string name, string type, string value)
        {
            Fields[name] = (type, value);
            return this;
        }
    }
}
