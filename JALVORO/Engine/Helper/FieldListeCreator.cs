/*
 * Builds the list of columns (name, DbType, length) for a log table by reading field metadata
 * through the given transaction. GetFieldList picks one of two readers by the isPc flag. Each
 * reader loads a table description from TablesSettings, fills a record list with one row per
 * column, and turns each row into a SqlField. Both readers skip the LASTCHANGEID column and use
 * FieldTypeToDbField to map type names to DbType values.
 */
using System;
using System.Data;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using QuaneNo.Records;

namespace JALVORO.Engine.Helper
{
    static class FieldListeCreator
    {
        /// <summary>
        /// isPc true reads through the "FIELD_DEFINITIONS" description and false through
        /// "FIELD_DEFINITIONS_MOBILE". The result keeps the fields in the order the query returns
        /// them.
        /// </summary>
        public static NamedItemCollection<SqlField> GetFieldList(IDataTransaction trans, RecordLogtable table, bool isPc)
        {
            if (!isPc)
            {
                return InternalGetFieldListSqLite(trans, table);
            }
            return InternalGetFieldListPc(trans, table);
        }

        private static NamedItemCollection<SqlField> InternalGetFieldListSqLite(IDataTransaction trans, RecordLogtable table)
        {
            var tablesSettings = new TablesSettings();
            var reTabelFields = new RecordList<RecordFields>();
            var tdFields = tablesSettings.GetTableDescription("FIELD_DEFINITIONS_MOBILE");
            // The table name is pasted into the SQL text rather than bound as a parameter, so it
            // goes through SanitizeTableName first.
            tdFields.SqlSelect = tdFields.SqlSelect.Replace("@TableName", SanitizeTableName(table.Tabname));
            trans.Fill(tdFields, reTabelFields);
            var sqlFieldList = new NamedItemCollection<SqlField>();
            foreach (var recordFields in reTabelFields)
            {
                // In these rows column 1 holds the field name and column 2 the declared type text,
                // such as "VARCHAR(40)".
                var fieldname = recordFields.Fields[1].Value.ToString().Trim();
                if (fieldname == "LASTCHANGEID") continue;
                var fieldtype = recordFields.Fields[2].Value.ToString().Trim();
                // Only the part before '(' is mapped: "VARCHAR(40)" gives "VARCHAR" and
                // DbType.String, and "DECIMAL(10,2)" gives "DECIMAL" and DbType.Double. A type
                // without '(' is used whole.
                var dbType = FieldTypeToDbField(fieldtype.Split('(')[0].Trim());
                var len = 0;
                // The length is read only for string types, from the text between the parentheses,
                // so "VARCHAR(40)" gives 40. A type without parentheses or with a non-numeric
                // length leaves len at 0, because the exception is swallowed.
                try
                {
                    if (dbType == DbType.String)
                    {
                        len = Convert.ToInt32(fieldtype.Between("(", ")"));
                    }
                }
                catch
                {
                    // ignored
                }
                var sqlField = new SqlField(fieldname, dbType, len);
                sqlFieldList.Add(sqlField);
            }
            return sqlFieldList;
        }

        /// <summary>
        /// Keeps only letters, digits, '_' and '$' and drops every other character, so "LOG TAB;1"
        /// becomes "LOGTAB1". Null passes through as null.
        /// </summary>
        private static string SanitizeTableName(string tableName)
        {
            if (tableName == null) return null;
            return new string(tableName.Where(c => char.IsLetterOrDigit(c) || c == '_' || c == '$').ToArray());
        }

        private static NamedItemCollection<SqlField> InternalGetFieldListPc(IDataTransaction trans, RecordLogtable table)
        {
            var ts = new TablesSettings();
            var reTabelFields = new RecordList<RecordFields>();
            var tdFields = ts.GetTableDescription("FIELD_DEFINITIONS");
            // Here the name is bound unchanged as the value of the @TableName parameter.
            tdFields.GetParameterByName("@TableName").Value = table.Tabname;
            trans.Fill(tdFields, reTabelFields);
            var sqlFieldList = new NamedItemCollection<SqlField>();
            foreach (var recordFields in reTabelFields)
            {
                // In these rows column 1 is the field name, column 5 the type name and column 3
                // the length.
                var fieldname = recordFields.Fields[1].Value.ToString().Trim();
                if (fieldname == "LASTCHANGEID") continue;
                var fielltype = FieldTypeToDbField(recordFields.Fields[5].Value.ToString().Trim());
                // Binary fields get length 0 without reading column 3. Every other type takes
                // column 3 as its length.
                var len = fielltype == DbType.Binary
                    ? 0
                    : Convert.ToInt32(recordFields.Fields[3].Value);
                var sqlField = new SqlField(fieldname, fielltype, len);
                sqlFieldList.Add(sqlField);
            }
            return sqlFieldList;
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the trimmed type name. Any name not listed,
        /// including an empty one, maps to DbType.String.
        /// </summary>
        private static DbType FieldTypeToDbField(string tableFieldsField)
        {
            switch (tableFieldsField)
            {
                case "INTEGER":
                    return DbType.Int32;
                case "SMALLINT":
                    return DbType.Int16;
                case "CHAR":
                    return DbType.String;
                case "VARCHAR":
                    return DbType.String;
                case "DATE":
                    return DbType.Date;
                case "DATETIME":
                    return DbType.DateTime;
                case "TIME":
                    return DbType.Time;
                case "TIMESTAMP":
                    return DbType.DateTime;
                case "DOUBLE":
                    return DbType.Double;
                case "FLOAT":
                    return DbType.Double;
                case "NUMERIC":
                    return DbType.Double;
                case "DECIMAL":
                    return DbType.Double;
                case "BLOB":
                    return DbType.Binary;
                case "CSTRING":
                    return DbType.String;
                case "D_FLOAT":
                    return DbType.Double;
                case "QUAD":
                    return DbType.Int32;
                default:
                    return DbType.String;
            }
        }
    }
}
