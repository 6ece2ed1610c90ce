/*
 * Describes typed fields and pairs them with a value that can be turned into text in two ways and
 * read back. SqlField holds name, DbType, size and a flag. SqlParameterData adds Value and renders
 * it as an SQL literal with ToSqlString or as tagged text with ToXmlValueString, and
 * GetValueFromXmlString parses that text back using the declared DbType. In every direction the
 * declared DataTyp is checked before the value's runtime type, and any exception falls back to the
 * raw value or its ToString.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using LorleVel;

namespace MeldaVex.DBConnection
{
    public class SqlField : INamedItem
    {
        public SqlField(string name, DbType type, int size, bool isDbField = false)
        {
            Name = name;
            DataTyp = type;
            Size = size;
            IsDbField = isDbField;
        }

        public string Name { get; }

        public DbType DataTyp { get; }

        public int Size { get; }

        public bool IsDbField { get; }
    }

    public class SqlParameterData : SqlField
    {
        /// <summary>
        /// Without a type the parameter is declared as DbType.String with size 0.
        /// </summary>
        public SqlParameterData(string name, object value) : base(name, DbType.String, 0, false)
        {
            Value = value;
        }

        public SqlParameterData(string name, DbType type, object value) : base(name, type, 0, false)
        {
            Value = value;
        }

        public SqlParameterData(string name, DbType type) : base(name, type, 0, false)
        {
            Value = null;
        }

        public SqlParameterData(string name, DbType type, int size) : base(name, type, size, false)
        {
            Value = null;
        }

        public SqlParameterData(string name, DbType type, int size, object value) : base(name, type, size, false)
        {
            Value = value;
        }

        public SqlParameterData(SqlField field, object value) : base(field.Name, field.DataTyp, field.Size, field.IsDbField)
        {
            this.Value = value;
        }

        public SqlParameterData(SqlField field, object value, bool fromString) : base(field.Name, field.DataTyp, field.Size,
            field.IsDbField)
        {
            // With fromString the value is parsed as text in the form ToXmlValueString produces,
            // instead of being stored as given.
            if (fromString)
            {
                GetValueFromXmlString(value);
            }
            else
            {
                this.Value = value;
            }
        }

        public object Value { get; set; }

        public string ToSqlString()
        {
            try
            {
                // Null and DBNull both become the bare keyword NULL.
                if (Value == null || Value == DBNull.Value)
                {
                    return "NULL";
                }
                
                switch (Value)
                {
                    // A bool value takes precedence over any declared DataTyp and becomes J or N.
                    case bool _:
                        return ((bool) Value) ? "J" : "N";
                }
                    
                // The declared type is checked before the runtime type. A DateTime field holding a
                // string makes this cast throw, and the catch then returns the string unchanged.
                if (DataTyp == DbType.DateTime)
                {
                    return ((DateTime)Value).ToString("dd.MM.yyyy HH:mm:ss");
                }

                if (DataTyp == DbType.Int32)
                {
                    return Value.ToString();
                }

                if (DataTyp == DbType.Int16)
                {
                    return Value.ToString();
                }

                if (DataTyp == DbType.Double)
                {
                    // as double? yields null when Value is boxed as another type, such as an int,
                    // before ToStringF runs.
                    return (Value as double?).ToStringF();
                }

                if (DataTyp == DbType.Single)
                {
                    return (Value as float?).ToStringF();
                }

                // Reached when DataTyp matched none of the cases above, so the runtime type
                // decides.
                if (Value is DateTime)
                {
                    return ((DateTime)Value).ToString("dd.MM.yyyy HH:mm:ss");
                }

                if (Value is float)
                {
                    return ((float?) Value).ToStringF();
                }
                else if (Value is double)
                {
                    return ((double?) Value).ToStringF();
                }

                if (Value is string)
                    return Value.ToString().Replace("'", "''");

                return Value.ToString();
            }
            catch
            {
                return Value?.ToString();
            }
        }

        public string ToXmlValueString()
        {
            try
            {
                if (Value == null || Value == DBNull.Value)
                {
                    // The bracketed marker sets null apart from ordinary text, and
                    // GetValueFromXmlString maps it back to null.
                    return "[NULL]";
                }

                switch (Value)
                {
                    case bool _:
                        return ((bool) Value) ? "J" : "N";
                }
                
                if (DataTyp == DbType.DateTime)
                {
                    return ((DateTime)Value).ToString("dd.MM.yyyy HH:mm:ss");
                }

                if (DataTyp == DbType.Int32)
                {
                    return Value.ToString();
                }

                if (DataTyp == DbType.Int16)
                {
                    return Value.ToString();
                }

                if (DataTyp == DbType.Double)
                {
                    return (Value as double?).ToStringF();
                }

                if (DataTyp == DbType.Single)
                {
                    return (Value as float?).ToStringF();
                }

                if (DataTyp == DbType.Binary)
                {
                    // Byte arrays are written as the [BLOB] tag followed by Base64, which
                    // GetValueFromXmlString strips and decodes.
                    return "[BLOB]" + Convert.ToBase64String((byte[])Value);
                }

                // Catches byte arrays whose DataTyp is not one of the types checked above.
                if (Value.GetType() == typeof(byte[]))
                {
                    return "[BLOB]" + Convert.ToBase64String((byte[])Value);
                }

                if (Value is DateTime)
                {
                    return ((DateTime)Value).ToString("dd.MM.yyyy HH:mm:ss");
                }

                if (Value is float)
                {
                    return ((float?) Value).ToStringF();
                }

                if (Value is double)
                {
                    return ((double?) Value).ToStringF();
                }

                // Unlike ToSqlString, strings are returned here without doubling quotes.
                return Value.ToString();
            }
            catch
            {
                return Value?.ToString();
            }
        }

        public void GetValueFromXmlString(object value)
        {
            try
            {
                if (value == null)
                {
                    Value = null;
                }
                else if (value.Equals("[NULL]"))
                {
                    Value = null;
                }
                else if (DataTyp == DbType.DateTime)
                {
                    // The fixed format written by the To*String methods is tried first, then
                    // DateTime.Parse. If that also fails, the catch keeps the raw input.
                    Value = DateTime.TryParseExact(value.ToString(), "dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture,
                        DateTimeStyles.None, out var parsed)
                        ? parsed
                        : DateTime.Parse(value.ToString());
                }
                else if (DataTyp == DbType.Int32)
                {
                    Value = Convert.ToInt32(value);
                }
                else if (DataTyp == DbType.Int16)
                {
                    // Convert throws on text that is not a number or is out of range, such as
                    // 40000 for Int16, and the catch then stores the input unchanged.
                    Value = Convert.ToInt16(value);
                }
                else if (DataTyp == DbType.Double)
                {
                    Value = value.ToString().ToDouble();
                }
                else if (DataTyp == DbType.Single)
                {
                    Value = value.ToString().ToFloat();
                }
                else if (DataTyp == DbType.Binary)
                {
                    if (value is string data)
                    {
                        if (data.StartsWith("[BLOB]"))
                        {
                            // Remove(0, 6) strips the six-character [BLOB] tag before Base64
                            // decoding.
                            Value = Convert.FromBase64String(data.Remove(0, 6));
                        }
                        else
                        {
                            // Text without the tag is stored as a string even though the field is
                            // Binary.
                            Value = data;
                        }
                    }
                    else
                    {
                        Value = value;
                    }
                }
                else if (DataTyp == DbType.String)
                {
                    if (value is string data)
                    {
                        if (data.StartsWith("[BLOB]"))
                        {
                            var dataByte = Convert.FromBase64String(data.Remove(0, 6));
                            // Tagged text for a String field is decoded to bytes and turned back
                            // into a string by MhFunctions.ByteArrayToString.
                            Value = MhFunctions.ByteArrayToString(dataByte);
                        }
                        else
                        {
                            Value = data;
                        }
                    }
                    else
                    {
                        Value = value;
                    }
                }
                else if (DataTyp == DbType.Boolean)
                {
                    // Booleans are stored as given, so the text J or N stays a string.
                    Value = value;
                }
                else if (DataTyp == DbType.String && Size > 0)
                {
                    Value = value.ToString().Cut(Size);
                }
                else if (DataTyp == DbType.Object)
                {
                    Value = value;
                }
                else
                {
                    Value = value;
                }
            }
            catch
            {
                // Any parse or decode failure leaves the raw input as Value.
                Value = value;
            }
        }
    }
}
