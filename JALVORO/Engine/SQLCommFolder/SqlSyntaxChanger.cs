/*
 * Generates and adjusts SQL text, and repairs statements after database errors. SqlSyntaxChanger
 * rewrites text for non-mobile targets. By reflection over properties carrying a DbProperty
 * attribute, it builds INSERT or UPDATE OR INSERT statements, whose @NAME parameters LoadParams
 * then fills. SQLHelperFKSolver reads a RecordChange's error message once Cnt reaches 5. It can
 * mark a foreign-key column with "[REMOVE]", report an existing record, or rewrite a commander's
 * INSERTs with a MATCHING clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using LorleVel;
using QuaneNo.Base;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace JALVORO.Engine.SQLCommFolder
{
    public static class SqlSyntaxChanger
    {
        /// <summary>
        /// Non-mobile text has every double quote turned into a single quote, and any INSERT OR
        /// IGNORE becomes a plain INSERT whose command is created with ignoreError true. Mobile
        /// text passes through unchanged with the caller's flag.
        /// </summary>
        public static SqlCommand ChangeSyntax(string inputSql, bool isMobile, bool ignoreError = false)
        {
            if(!isMobile)
            {
                string sql = inputSql.Replace("\"", "'");
                // Remove(7, 9) deletes positions 7 to 15, "OR IGNORE", so "INSERT OR IGNORE INTO
                // T" becomes "INSERT  INTO T" with two spaces. This prefix test ignores case; the
                // Contains test below is case-sensitive.
                if(sql.StartsWith("INSERT OR IGNORE", StringComparison.OrdinalIgnoreCase))
                    return new SqlCommand(sql.Remove(7, 9), true);
                else if(sql.Contains("INSERT OR IGNORE"))
                    return new SqlCommand(sql.Replace("INSERT OR IGNORE", "INSERT"), true);
                return new SqlCommand(sql, ignoreError);
            }
            else
                return new SqlCommand(inputSql, ignoreError);
        }

        public static string CreateInsertOrUpdate(string tableName, string matchigProperies, object record)
        {
            if(record is null)
                return null;
            var sb = new StringBuilder();
            var sbval = new StringBuilder();
            sb.AppendLine(string.Format(@"UPDATE OR INSERT into {0} (", tableName));
            sbval.AppendLine("VALUES(");
            foreach(PropertyInfo propInfo in record.GetType().GetProperties())
            {
                if(Attribute.GetCustomAttribute(propInfo, typeof(DbProperty)) is DbProperty dbProperty)
                {
                    if(!dbProperty.ReadOnly)
                    {
                        var value = propInfo.GetValue(record, null);
                        if(value != null)
                        {
                            sb.Append(propInfo.Name.ToUpper() + ", ");
                            sbval.Append("@" + propInfo.Name.ToUpper() + ", ");
                        }
                    }
                }
            }
            string sql = sb.ToString();
            // Cuts the ", " left after the last column, which assumes at least one column was
            // appended.
            sql = sql.Substring(0, sql.Length - 2);
            string sqlval = sbval.ToString();
            sqlval = sqlval.Substring(0, sqlval.Length - 2);
            string output = sql + ")\n" + sqlval + ")\n MATCHING(" + matchigProperies + ")";
            return output;
        }

        /// <summary>
        /// Uses the same column and parameter selection as CreateInsertOrUpdate, without the
        /// MATCHING clause.
        /// </summary>
        public static string CreateInsert(string tableName, object record)
        {
            if(record is null)
                return null;
            var sb = new StringBuilder();
            var sbval = new StringBuilder();
            sb.AppendLine(string.Format(@"INSERT into {0} (", tableName));
            sbval.AppendLine("VALUES(");
            foreach(PropertyInfo propInfo in record.GetType().GetProperties())
            {
                if(Attribute.GetCustomAttribute(propInfo, typeof(DbProperty)) is DbProperty dbProperty)
                {
                    if(!dbProperty.ReadOnly)
                    {
                        var value = propInfo.GetValue(record, null);
                        if(value != null)
                        {
                            sb.Append(propInfo.Name.ToUpper() + ", ");
                            sbval.Append("@" + propInfo.Name.ToUpper() + ", ");
                        }
                    }
                }
            }
            string sql = sb.ToString();
            sql = sql.Substring(0, sql.Length - 2);
            string sqlval = sbval.ToString();
            sqlval = sqlval.Substring(0, sqlval.Length - 2);
            string output = sql + ")\n" + sqlval + ")";
            return output;
        }

        /// <summary>
        /// Adds one String-typed parameter for each non-ReadOnly DbProperty property, named "@"
        /// plus the upper-cased property name, as the builders use. Null values are kept here, so
        /// the command can hold parameters its text does not reference.
        /// </summary>
        public static void LoadParams(SqlCommand sql, object record)
        {
            if(record is null)
                return;
            foreach(PropertyInfo propInfo in record.GetType().GetProperties())
            {
                if(Attribute.GetCustomAttribute(propInfo, typeof(DbProperty)) is DbProperty dbProperty)
                {
                    if(!dbProperty.ReadOnly)
                    {
                        object value = propInfo.GetValue(record, null);
                        // Boolean columns become "J" for true and "N" for false or null.
                        if(dbProperty.DbtType == DataBaseTypes.Boolean)
                            value = value != null && value is bool bv && bv ? "J" : "N";

                        var parameter = new SqlParameterData("@" + propInfo.Name.ToUpper(), DbType.String, value);
                        sql.Parameters.Add(parameter);
                    }
                }
            }
        }
    }

    internal static class SQLHelperFKSolver
    {
        /// <summary>
        /// Returns null unless the message is set, Cnt is at least 5 and the message mentions
        /// FOREIGN KEY. The column is the text left of '=' in the second piece from SplitParts on
        /// the parentheses, with quotes removed. For example, a piece "\"TERMINID\" = 7" yields a
        /// parameter TERMINID with value "[REMOVE]".
        /// </summary>
        public static IList<SqlParameterData> GetFieldSubstitutions(RecordChange record)
        {
            if(string.IsNullOrEmpty(record.ErrorMess))
                return null;
            if(record.Cnt < 5)
                return null;
            if(!record.ErrorMess.Contains("FOREIGN KEY"))
                return null;
            var split = record.ErrorMess.SplitParts('(', ')');
            if(split.Length > 1)
            {
                var columns = split[1].Split('=');
                if(columns.Length > 1)
                {
                    var paramData = new SqlParameterData(columns[0].Replace("\"", "")?.Trim(), "[REMOVE]");
                    var parameters = new List<SqlParameterData>();
                    parameters.Add(paramData);
                    return parameters;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns RecordExists for a PRIMARY or UNIQUE KEY message, matched ignoring case, once
        /// Cnt is at least 5; otherwise updState is returned unchanged.
        /// </summary>
        public static RecordBase.UpdateStates CheckPrimaryViolation(RecordChange record, RecordBase.UpdateStates updState)
        {
            if(string.IsNullOrEmpty(record.ErrorMess))
                return updState;
            if(!(record.Cnt < 5))
                if(record.ErrorMess.Contains("PRIMARY or UNIQUE KEY", StringComparison.OrdinalIgnoreCase))
                    return RecordBase.UpdateStates.RecordExists;
            return updState;
        }

        /// <summary>
        /// The switch compares tableName ordinally, so it must be upper-case to match; tables not
        /// listed get no MATCHING clause.
        /// </summary>
        public static void DefineMatchingColums(StringBuilder sb, string tableName)
        {
            switch(tableName)
            {
                case "ANGEBOT":
                case "BEFUND":
                case "MANGEL":
                case "PARTEI":
                case "TERMIN":
                case "DOKUMENT":
                case "EMISSION":
                case "AUFGABEN":
                case "FEUERSTAETTE":
                case "PLANLEISTUNG":
                case "LEISTUNGSABRECHNUNG":
                case "OBJEKTABRECHNUNG":
                case "RAUCHFANG":
                case "TERMINERLEDIGT":
                case "MOBILECHANGES":
                    sb.AppendLine(" MATCHING (ID, OBJEKT)");
                    break;
                case "KEHRBUCH":
                    sb.AppendLine(" MATCHING (KBID, PLANLEISTUNG)");
                    break;
                case "BUCHUNG":
                case "MAHNUNG":
                case "RECHNUNG":
                    sb.AppendLine(" MATCHING (ID, KUNDE)");
                    break;
                case "POOLOBJEKT":
                    sb.AppendLine(" MATCHING (POOLID, OBJEKT)");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true if at least one command starting with INSERT, in any case, was rewritten;
        /// the replacement of "INSERT INTO " itself is case-sensitive.
        /// </summary>
        public static bool ConvertToUpdateOrInsert(SQLCommanderBase cmdr)
        {
            bool toResendAgain = false;
            for(int n = 0; n < cmdr.SqlCommands.Count; n++)
            {
                var item = cmdr.SqlCommands[n];
                if(item.Sql.StartsWith("INSERT", StringComparison.OrdinalIgnoreCase))
                {
                    StringBuilder sb = new(item.Sql);
                    var tabName = item.Sql.Between("INSERT INTO ", " ")?.Trim();
                    sb.Replace("INSERT INTO ", "UPDATE OR INSERT INTO ");
                    // The trailing semicolon is removed first because the MATCHING clause is
                    // appended after it. The table name comes from Between, so "INSERT INTO
                    // KEHRBUCH (...) VALUES (...);" becomes "UPDATE OR INSERT INTO KEHRBUCH (...)
                    // VALUES (...) MATCHING (KBID, PLANLEISTUNG)".
                    if(sb.ToString().EndsWith(";"))
                    {
                        var pos = sb.ToString().LastIndexOf(";");
                        sb.Remove(pos, 1);
                    }
                    DefineMatchingColums(sb, tabName);

                    item.ChangeSql(sb.ToString());
                    toResendAgain = true;
                }

            }
            return toResendAgain;
        }

        public static bool RecheckForeignKey(SQLCommanderBase cmdr, RecordChange record)
        {
            foreach(var item in cmdr.SqlCommands.Where(p => p.CausedError))
            {
                if(record.ErrorMess.Contains("WCCONSTR_LS4"))
                {
                    var relation = item.Parameters.FirstOrDefault(q => q.Name.Equals("@TERMINID", StringComparison.CurrentCultureIgnoreCase));
                    if(relation != null)
                        relation.Value = null;
                    return true;
                }
            }
            return false;
        }

    }
}
