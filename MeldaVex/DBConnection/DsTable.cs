/*
 * Builds SQL text for one table from its list of column descriptions: a full SELECT, INSERT,
 * UPDATE and DELETE, plus per-record change statements that touch only the columns a record
 * reports as changed. Callers fill Properties first. Every generator reads that list, skips
 * read-only columns when writing, and keys UPDATE and DELETE on the properties marked as primary
 * key. Column names are upper-cased in the SQL, while placeholders use "@" plus the property's
 * PublicName, so the parameter objects from CreateParameters and CreateParameter match the
 * placeholders in the generated text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LorleVel;

namespace MeldaVex.DBConnection
{
    public class DsTable : ISqlGenerator
    {
        public DsTable(string tabName)
        {
            Name = tabName;
        }

        public List<RecordProperty> Properties { get; } = new List<RecordProperty>();

        public string Name { get; }

        public IEnumerable<RecordProperty> PrimaryKeys
        {
            get { return Properties.Where(p => p.IsPrimaryKey); }
        }

        /// <summary>
        /// True when a property's PublicName is exactly "Id" (case-sensitive); the column's SQL
        /// name may differ in case.
        /// </summary>
        public bool HasId
        {
            get { return Properties.FirstOrDefault(p => p.PublicName.Equals("Id")) != null; }
        }

        public short TableId { get; set; }

        public string GetSqlSelect()
        {
            var sb = new StringBuilder();
            sb.Append ("SELECT ");
            sb.AppendLine(GetFieldList(InsertType.ParameterName, false));
            // The seven tabs only indent the FROM line; the SELECT lists every property, including
            // read-only ones.
            for (var i = 0; i < 7; i++) 
                sb.Append ("\t");
            sb.Append("FROM " + Name.ToUpper());
            return sb.ToString();
        }

        /// <summary>
        /// Picks the statement by the record's UpdateState. Updated, Inserted and UpdateOrInsert
        /// use only changed, non-read-only columns and give an empty list when none qualify.
        /// Deleted always gives one DELETE keyed on the primary keys. Any other state returns null
        /// rather than an empty list.
        /// </summary>
        public IEnumerable<SqlExecute> GetChangeSql(IRecBase record)
        {
            if (record.UpdateState == RecordBase.UpdateStates.Updated)
            {
                var result = new List<SqlExecute>();
                if (record.ChangedRecords.Any())
                {
                    var sqlUpdate = GetUpdateSql(record.ChangedRecords.ToNameList());
                    if (!string.IsNullOrEmpty(sqlUpdate))
                        result.Add(new SqlExecute(sqlUpdate, record.UpdateState));
                }
                return result;
            }
            if (record.UpdateState == RecordBase.UpdateStates.Inserted)
            {
                var result = new List<SqlExecute>();
                if (record.ChangedRecords.Any())
                {
                    var sqlInsert = GetInsertSql(record.ChangedRecords.ToNameList());
                    if (!string.IsNullOrEmpty(sqlInsert))
                        result.Add(new SqlExecute(sqlInsert, record.UpdateState));
                }
                return result;
            }
            if (record.UpdateState == RecordBase.UpdateStates.Deleted)
            {
                var result = new List<SqlExecute>();
                result.Add(new SqlExecute(GetSqlDelete(), record.UpdateState ));
                return result;
            }
            if (record.UpdateState == RecordBase.UpdateStates.UpdateOrInsert)
            {
                var result = new List<SqlExecute>();
                if (record.ChangedRecords.Any())
                {
                    var sqlUpdateOrInsert = GetUpdateOrInsertSql(record.ChangedRecords.ToNameList());
                    if (!string.IsNullOrEmpty(sqlUpdateOrInsert))
                        result.Add(new SqlExecute(sqlUpdateOrInsert, record.UpdateState));
                }
                return result;
            }
            return null;
        }

        public IList<SqlParameterData> CreateParameters()
        {
            var parameters = new List<SqlParameterData>();
            foreach (var property in Properties)
            {
                // Each parameter carries the property's size whatever its type, unlike
                // CreateParameter, which passes the size only for strings.
                parameters.Add(new SqlParameterData("@" + property.PublicName, property.DbType, property.Size));
            }
            return parameters;
        }

        public SqlParameterData CreateParameter(string name)
        {
            // Stripping "@" lets both "Name" and "@Name" find the property; a null name finds
            // nothing and yields null.
            var paramName = name?.Replace("@", "");
            var property = Properties.FirstOrDefault(p => p.PublicName.Equals (paramName));
            if (property != null)
            {
                if (property.DbType == DbType.String)
                    return new SqlParameterData("@" + property.PublicName, property.DbType, property.Size);
                return new SqlParameterData("@" + property.PublicName, property.DbType);
            }
            return null;
        }

        public string GetRecordName()
        {
            // A table named VW_X gives "Vw" followed by "X" passed through Capitalize; any other
            // name is passed through Capitalize whole.
            if (Name.StartsWith("VW_"))
                return "Vw" + Name.Substring(3).Capitalize();
            return Name.Capitalize();
        }

        public string GetSqlInsert()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO " + Name.ToUpper() + " (");

            for (int i = 0; i < 7; i++)
                sb.Append("\t");
            // The column list and the placeholder list come from the same filtered property
            // sequence, so the n-th column matches the n-th placeholder.
            sb.AppendLine(GetFieldList(InsertType.ParameterName, true) + ")");

            for (int i = 0; i < 7; i++)
                sb.Append("\t");
            sb.AppendLine("VALUES (");

            for (int i = 0; i < 7; i++)
                sb.Append("\t");
            sb.Append (GetFieldList(InsertType.Parameter, true) + ")");
            return sb.ToString();
        }

        public string GetSqlUpdate()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("UPDATE " + Name.ToUpper() + " SET");
            for (int i = 0; i < 7; i++)
                sb.Append("\t");
            sb.AppendLine(GetFieldList(InsertType.Update, true));
            for (int i = 0; i < 7; i++)
                sb.Append("\t");
            // With no primary-key properties the condition is a bare "WHERE ". The same holds for
            // DELETE and the change statements.
            sb.Append(GetSqlCondition());
            return sb.ToString();
        }

        public string GetSqlDelete()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM " + Name.ToUpper() + " ");
            sb.Append(GetSqlCondition());
            return sb.ToString();
        }

        public void RemoveField(string fieldName)
        {
            // Matches the SQL field name exactly, not the PublicName; only the first match is
            // removed.
            var prop = Properties.FirstOrDefault(p => p.SqlFieldName.Equals(fieldName));
            if (prop != null)
                Properties.Remove(prop);
        }

        private string GetSqlCondition()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("WHERE ");
            var first = true;
            foreach (var prop in PrimaryKeys)
            {
                if (!first)
                    sb.Append (" AND ");
                first = false;
                // Two keys ID and POS with public names Id and Pos give "WHERE ID=@Id AND
                // POS=@Pos".
                sb.Append($"{prop.SqlFieldName.ToUpper()}=@{prop.PublicName}");
            }
            return sb.ToString();
        }

        private string GetFieldList(InsertType insertType, bool onlyeditable)
        {
            StringBuilder sb = new StringBuilder();
            // Despite its name, the flag is true only before the first item, so a separator comes
            // before every item after the first.
            bool fieldAdded = true;
            var fields = Properties.Where(p => !onlyeditable || !p.IsReadonly );
            foreach (var property in fields)
            {
                if (!fieldAdded)
                    sb.Append(", ");
                fieldAdded = false;
                // For a field "name" whose PublicName is "Name": ParameterName gives NAME,
                // Parameter gives @Name, and Update gives NAME=@Name.
                if (insertType == InsertType.ParameterName) sb.Append(property.SqlFieldName.ToUpper());
                else if (insertType == InsertType.Parameter) sb.Append("@" + property.PublicName);
                else sb.Append(property.SqlFieldName.ToUpper() + "=@" + property.PublicName);
            }
            return sb.ToString();
        }

        private string GetChangedFieldList(IEnumerable<string> changedProperties, InsertType insertType)
        {
            StringBuilder sb = new StringBuilder();
            bool fieldAdded = true;
            foreach (var propName in changedProperties)
            {
                // Output follows the order of the changed names. Names with no matching property,
                // and read-only properties, are skipped, so the result can be empty.
                var property = Properties.FirstOrDefault(p => !p.IsReadonly && p.PublicName.Equals(propName));
                if (property != null)
                {
                    if (!fieldAdded)
                        sb.Append(", ");
                    fieldAdded = false;
                    if (insertType == InsertType.ParameterName) sb.Append(property.SqlFieldName.ToUpper());
                    else if (insertType == InsertType.Parameter) sb.Append("@" + property.PublicName);
                    else sb.Append(property.SqlFieldName.ToUpper() + "=@" + property.PublicName);
                }
            }
            return sb.ToString();
        }

        private string GetUpdateSql(IEnumerable<string> changedProperties)
        {
            StringBuilder sb = new StringBuilder();
            var changedFields = GetChangedFieldList(changedProperties, InsertType.Update);
            // Returns null when no writable column changed, which GetChangeSql treats as no
            // statement.
            if (string.IsNullOrEmpty(changedFields))
                return null;
            sb.AppendLine("UPDATE " + Name.ToUpper() + " SET");
            sb.AppendLine(changedFields);
            sb.Append(GetSqlCondition());
            return sb.ToString();
        }

        private string GetInsertSql(IEnumerable<string> changedProperties)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO " + Name.ToUpper() + " (");

            // Materialised once so the column list and the VALUES list enumerate the same names in
            // the same order.
            var changedFieldList = changedProperties.ToList();
            var changedFields = GetChangedFieldList(changedFieldList, InsertType.ParameterName);
            if (string.IsNullOrEmpty(changedFields))
                return null;
            sb.AppendLine(changedFields + ")");
            sb.AppendLine("VALUES (");

            sb.Append (GetChangedFieldList (changedFieldList, InsertType.Parameter) + ");");
            return sb.ToString();
        }

        private string GetUpdateOrInsertSql(IEnumerable<string> changedProperties)
        {
            StringBuilder sb = new StringBuilder();
            // Produces an UPDATE OR INSERT ... MATCHING statement, which updates the row whose
            // primary-key columns match and inserts it otherwise.
            sb.AppendLine("UPDATE OR INSERT INTO " + Name.ToUpper() + " (");

            var changedFieldList = changedProperties.ToList();
            var changedFields = GetChangedFieldList(changedFieldList, InsertType.ParameterName);
            if (string.IsNullOrEmpty(changedFields))
                return null;
            sb.AppendLine(changedFields + ")");
            sb.AppendLine("VALUES (");

            sb.AppendLine(GetChangedFieldList(changedFieldList, InsertType.Parameter) + ") ");
            sb.Append("MATCHING (");
            var i = 0;
            // Primary keys are listed whether or not they are read-only, so a read-only key column
            // appears in MATCHING though not in the value lists.
            foreach (var prop in Properties.Where(p => p.IsPrimaryKey))
            {
                if (i++ > 0)
                    sb.Append(", ");
                sb.Append(prop.SqlFieldName.ToUpper());
            }
            sb.AppendLine(")");
            return sb.ToString();
        }

        /// <summary>
        /// Selects how GetFieldList and GetChangedFieldList render each property.
        /// </summary>
        private enum InsertType
        {
            ParameterName,
            Parameter,
            Update
        }
    }
}
