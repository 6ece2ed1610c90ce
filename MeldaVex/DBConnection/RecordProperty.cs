/*
 * Describes one table column and turns its SQL type name into what other code needs: a .NET DbType
 * for parameters, a C# type name (EntityTypeName), a default value, and snippets of C# source that
 * read the column from a data reader. Every translation switches on exact lower-case type strings
 * such as "integer", "varchar" or "blob sub_type 1", and unlisted types fall through to a generic
 * result. The constructor fixes EntityTypeName once, so later changes to DomainName do not update
 * it. DbType, DbTypeName and AccessMethod are recomputed on each read.
 */
using System;
using System.Data;
using LorleVel;

namespace MeldaVex.DBConnection
{
    public class RecordProperty
    {
        private object fDefaultValue;

        public RecordProperty(string sqlFieldName, string sqlDataType, int size, string domainName,
            bool isPrimary, bool isNullable, bool isReadonly, string defaultValue = null)
        {
            SqlFieldName = sqlFieldName;
            // PublicName is derived from this lower-cased copy, so a later change to SqlFieldName
            // changes neither PrivateName nor PublicName.
            PrivateName = sqlFieldName.ToLower();
            SqlDataTypeName = sqlDataType;
            Size = size;
            DomainName = domainName;
            IsNullable = isNullable;
            IsReadonly = isReadonly;
            IsPrimaryKey = isPrimary;
            fDefaultValue = defaultValue;

            // Value types get a "?" suffix. "integer" gives "int?" and "varchar" gives "string".
            // An unlisted type such as "date" gives "date?", because FbToDataType echoes the name
            // and CanBeNull returns true for it.
            EntityTypeName = FbToDataType() + (CanBeNull() ? "?" : "");
        }

        /// <summary>
        /// Note the parameter order: allowNull maps to isNullable, and the default value is always
        /// null here.
        /// </summary>
        public RecordProperty(string sqlFieldName, string sqlDataType, int size, string domainName = null,
            bool isPrimaryKey = false, bool allowNull = true, bool isReadOnly = false)
            : this(sqlFieldName, sqlDataType, size, domainName, isPrimaryKey, allowNull, isReadOnly, null)
        {
        }

        public string SqlDataTypeName { get; }
        public string SqlFieldName { get; set; }
        public int Size { get; set; }
        public string DomainName { get; set; }

        public bool IsPrimaryKey { get; set; }

        public bool IsNullable { get; set; }

        public bool IsReadonly { get; set; }
        public string EntityTypeName { get; set; }

        public string PublicName
        {
            get { return PrivateName.Capitalize(); }
        }

        public string PrivateName { get; set; }

        public object DefaultValue
        {
            get
            {
                // An explicit default, from the constructor or the setter, takes precedence;
                // setting null brings back the type-based fallback.
                if (fDefaultValue != null)
                    return fDefaultValue;
                switch (SqlDataTypeName)
                {
                    case "integer":
                        return 0;
                    case "byte":
                        return 0;
                    case "varchar":
                        // For varchar, timestamp, plain char and unlisted types the fallback is
                        // the string "null", not a null reference; char columns in the two named
                        // domains return the string "false".
                        return "null";
                    case "smallint":
                        return 0;
                    case "blob sub_type 1":
                        return "";
                    case "numeric":
                        return 0.0;
                    case "decimal":
                        return 0.0;
                    case "double precision":
                        return 0.0;
                    case "timestamp":
                        return "null";
                    case "blob":
                        return "";
                    case "char":
                        if (DomainName == "W$BOOL_F" || DomainName == "W$BOOL_T")
                            return "false";
                        return "null";
                    default:
                        return "null";
                }
            }
            set { fDefaultValue = value; }
        }


        public string AccessMethod
        {
            get { return FbToAccessMethod(); }
        }

        public string DbTypeName
        {
            // String with Size 50 gives "DbType.String, 50". A string of size 5000 or more, or any
            // other type, gives just "DbType." plus the enum name, such as "DbType.Int32".
            get { return FbToDbTypeName(FbToDbType(), Size); }
        }

        public DbType DbType
        {
            get { return FbToDbType(); }
        }

        /// <summary>
        /// Returns false for the types that map to string, byte[] or the char-based bool, so only
        /// those lack the "?" suffix; every other type, listed or not, counts as nullable.
        /// </summary>
        private bool CanBeNull()
        {
            switch (SqlDataTypeName)
            {
                case "varchar":
                case "blob sub_type 1":
                case "blob":
                case "char":
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        ///     Datentyp aus der Datenbank in C#-Objekt umwandeln
        /// </summary>
        private DbType FbToDbType()
        {
            // "numeric" maps to Single while "decimal" and "double precision" map to Double, in
            // line with the float/double names from FbToDataType; unlisted types give Object.
            switch (SqlDataTypeName)
            {
                case "integer":
                    return DbType.Int32;
                case "varchar":
                    return DbType.String;
                case "smallint":
                    return DbType.Int16;
                case "blob sub_type 1":
                    return DbType.String;
                case "numeric":
                    return DbType.Single;
                case "decimal":
                    return DbType.Double;
                case "double precision":
                    return DbType.Double;
                case "timestamp":
                    return DbType.DateTime;
                case "blob":
                    return DbType.Binary;
                case "char":
                    if (DomainName == "W$BOOL_F" || DomainName == "W$BOOL_T")
                        return DbType.String;
                    return DbType.String;
                default:
                    return DbType.Object;
            }
        }

        private static string FbToDbTypeName(DbType type, int size)
        {
            if (type == DbType.String && size < 5000)
                return "DbType.String, " + size;
            return "DbType." + type;
        }

        private string FbToAccessMethod()
        {
            // Returns a line of C# source, not a value; the text refers to variables named reader
            // and index in the code it is placed into. Nullable value types use the Read...
            // helpers or an IsDBNull check, and the others use the typed Get... calls.
            if (CanBeNull())
            {
                var entType = EntityTypeName.Replace("?", "");
                switch (entType)
                {
                    case "int":
                        return "reader.ReadIntValue(index);";
                    case "byte":
                        return "reader.IsDBNull(index) ? (byte?) null : reader.GetByte(index);";
                    case "string":
                        return "reader.ReadStringValue(index);";
                    case "short":
                        return "reader.ReadShortValue(index);";
                    case "float":
                        return "reader.ReadFloatValue(index);";
                    case "double":
                        return "reader.ReadDoubleValue(index);";
                    case "DateTime":
                        return "reader.TryGetDateTime(index);";
                    case "byte[]":
                        return "reader.ReadBlobValue(index);";
                    case "bool":
                        return "reader.ReadBoolValue(index);";
                    default:
                        return "GetValue(index);";
                }
            }
            // With the constructor-set EntityTypeName, only string, byte[] and bool reach this
            // switch, since every other mapped type is nullable; the remaining cases apply only if
            // EntityTypeName is assigned later.
            switch (EntityTypeName.Replace("?", ""))
            {
                case "int":
                    return "reader.GetInt32(index);";
                case "byte":
                    return "reader.GetByte(index);";
                case "string":
                    return "reader.ReadStringValue(index);";
                case "short":
                    return "reader.GetInt16(index);";
                case "float":
                    return "reader.GetFloat(index);";
                case "double":
                    return "reader.GetDouble(index);";
                case "DateTime":
                    return "reader.GetDateTime(index);";
                case "byte[]":
                    return "reader.ReadBlobValue(index);";
                case "bool":
                    return "reader.ReadBoolValue(index);";
                default:
                    return "GetValue(index);";
            }
        }

        /// <summary>
        /// Public so callers can get the C# type name without the "?" suffix; unlisted SQL types
        /// are returned unchanged.
        /// </summary>
        public string FbToDataType()
        {
            switch (SqlDataTypeName)
            {
                case "integer":
                    return "int";
                case "varchar":
                    return "string";
                case "smallint":
                    return "short";
                case "blob sub_type 1":
                    return "string";
                case "numeric":
                    return "float";
                case "double precision":
                    return "double";
                case "decimal":
                    return "double";
                case "timestamp":
                    return "DateTime";
                case "blob":
                    return "byte[]";
                case "char":
                    if (DomainName == "W$BOOL_F" || DomainName == "W$BOOL_T")
                        return "bool";
                    return "string";
                default:
                    return SqlDataTypeName;
            }
        }
    }
}
