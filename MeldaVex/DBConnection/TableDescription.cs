/*
 * Holds what is needed to read and write one table: the SELECT text with its condition, filters,
 * order and paging, the change statements in SqlExecute keyed by update state, the SQL parameters,
 * and related sub- and detail tables. SQL can be set directly or produced lazily by an attached
 * ISqlGenerator, which also supplies the parameter list and, when none is set here, the table id.
 * SelectQuery assembles the final query from SqlSelect, SqlCondition, Filter, SqlOrder and
 * Limit/Offset. RemoveField strips a column out of the stored SQL texts by string editing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MeldaVex.DBConnection
{
    public class TableDescription
    {
        /// <summary>
        /// Created on the first AddDetailTable call and null until then, which GetDetailTable
        /// allows for.
        /// </summary>
        private Dictionary<string, TableDescription> detailTables;

        private string sqlSelect;
        private short? tableId;
        private Dictionary<string, TableDescription> subTables;
        private IList<SqlParameterData> parameters;

        public TableDescription(string name)
        {
            Name = name;
            Tablename = name;
            parameters = new List<SqlParameterData>();
            SqlExecute = new List<SqlExecute>();
            Filter = new Dictionary<string, string>();
        }

        public TableDescription GetCopy()
        {
            // MemberwiseClone copies references, so the copy shares SqlExecute, Parameters and the
            // sub- and detail table dictionaries with the original; only Filter is rebuilt.
            var copy = this.MemberwiseClone() as TableDescription;
            if (copy == null)
                return null;

            copy.Filter = new Dictionary<string, string>();
            foreach (var filter in Filter)
                copy.Filter.Add(filter.Key, filter.Value);
            return copy;
        }

        /// <summary>
        /// Names must be unique: Dictionary.Add throws ArgumentException on a repeated name, here
        /// and in AddDetailTable.
        /// </summary>
        public void AddSubTable(TableDescription subTable)
        {
            if (SubTables == null)
                subTables = new Dictionary<string, TableDescription>();
            SubTables?.Add(subTable.Name, subTable);
        }

        public void AddDetailTable(TableDescription detailTable)
        {
            if (detailTables == null)
                detailTables = new Dictionary<string, TableDescription>();
            detailTables.Add(detailTable.Name, detailTable);
        }

        /// <summary>
        /// Edits the select, the order clause and every change command, but not SqlCondition,
        /// Filter or Parameters.
        /// </summary>
        public void RemoveField(string fieldName)
        {
            SqlSelect = GetSqlWithoutField(SqlSelect, fieldName);
            SqlOrder = GetSqlWithoutField(SqlOrder, fieldName);
            foreach (var exec in SqlExecute)
            {
                exec.Command = GetSqlWithoutField(exec.Command, fieldName);
            }
        }

        /// <summary>
        /// Splits the SQL at every comma and drops the field from each part that contains its name.
        /// The name is found as a case-insensitive substring, so a name inside another identifier
        /// or keyword also matches.
        /// </summary>
        private string GetSqlWithoutField(string sql, string fieldName)
        {
            if (string.IsNullOrEmpty(sql) || string.IsNullOrEmpty(fieldName))
                return sql;
            if (sql.IndexOf(fieldName, StringComparison.InvariantCultureIgnoreCase) < 0)
                return sql;

            // Example: removing B from "SELECT A, B FROM T" splits it into "SELECT A" and " B FROM
            // T". The second part keeps only the FROM tail and gets no comma, giving " SELECT A",
            // some spaces, then "FROM T".
            var parts = sql.Split (',');
            var sb = new StringBuilder();
            var partIndex = 0;
            var nextLastIsSeparator = true;
            foreach (var part in parts)
            {
                var index = part.IndexOf(fieldName, StringComparison.InvariantCultureIgnoreCase);
                string txt;

                // A comma goes before a kept part only when it is not the first part and the
                // previous part did not swallow its separator.
                var useSeparator = nextLastIsSeparator && partIndex++ > 0;
                nextLastIsSeparator = true;

                if (index >= 0)
                {
                    var length = fieldName.Length;
                    var restTxt = part.Substring(index + length).Replace ('\t', ' ').Replace ("\r\n", " ").Trim();
                    // In an assignment such as "B=@B WHERE ID=@Id", the value up to the next space
                    // is dropped too, leaving " WHERE ID=@Id", and the following part is then
                    // written without a leading comma.
                    if (restTxt.StartsWith("="))
                    {
                        var paramStart = restTxt.Length - restTxt.Substring(1).TrimStart().Length;
                        var paramEnd = restTxt.IndexOf(" ", paramStart, StringComparison.InvariantCultureIgnoreCase);
                        restTxt = paramEnd < 0 ? "" : restTxt.Substring(paramEnd);
                        nextLastIsSeparator = false;
                    }
                    // Pulls a preceding "@" into the removed text so a placeholder such as "@B"
                    // goes entirely.
                    if (index > 0 && part[index - 1] == '@')
                        index--;
                    // If the rest of the part holds a WHERE, FROM or closing parenthesis, that
                    // tail is kept and no comma is written before it; otherwise only the text
                    // before the name remains.
                    var importantParameterPosition = restTxt.IndexOf("WHERE", StringComparison.InvariantCultureIgnoreCase);
                    if (importantParameterPosition < 0)
                        importantParameterPosition = restTxt.IndexOf("FROM", StringComparison.InvariantCultureIgnoreCase);
                    if (importantParameterPosition < 0)
                        importantParameterPosition = restTxt.IndexOf(")", StringComparison.InvariantCultureIgnoreCase);

                    if (importantParameterPosition >= 0)
                    {
                        useSeparator = false;
                        txt = part.Substring (0, index) + " " + restTxt;
                    }
                    else
                    {
                        txt = part.Substring(0, index);
                    }
                }
                else
                {
                    txt = part;
                }

                if (!string.IsNullOrEmpty(txt.Trim()))
                    sb.Append ((useSeparator ? ", " : " ") + txt);
                else
                    nextLastIsSeparator = useSeparator;
            }
            return sb.ToString();
        }

        public bool IgnoreFillErrors { get; set; }
        public bool AutoLoad { get; set; }
        public bool AutoGenerateChangeSql { get; set; } = true;
        public bool AutoGenerateSelectSql { get; set; } = true;
        public DbInfo DbInfo { get; set; }
        public int Limit { get; set; }
        public int Offset { get; set; }

        /// <summary>
        /// Offset 20 and Limit 10 give "20,10"; with Offset 0 it is just "10".
        /// </summary>
        private string offlimit
        {
            get
            {
                if (Offset != 0)
                    return Offset + "," + Limit;
                return Limit + "";
            }
        }

        public bool ParameterCreated { get; set; }
        public bool AutoPostSubRecords { get; set; }

        public ISqlGenerator SqlGenerator { get; set; }
        public Type RecordType { get; set; }
        public int FirstFieldIndex { get; set; }
        public string FirstFieldName { get; set; }
        public string FieldPrefix { get; set; }
        public string Tablename { get; set; }
        public string Name { get; set; }

        public short TableId
        {
            // An explicitly set id takes precedence, then the generator's TableId, then 0.
            get { return tableId ?? SqlGenerator?.TableId ?? 0; }
            set { tableId = value; }
        }

        public string PrimaryKey { get; set; }

        /// <summary>
        /// In rare cases the change log should not be filled on database changes
        /// </summary>
        public bool SuppressChangeLog { get; set; }

        public object Tag { get; set; }

        public Dictionary<string, TableDescription> SubTables
        {
            get { return subTables; }
        }

        public TableDescription GetDetailTable(string tableName)
        {
            return detailTables?.FirstOrDefault(p => p.Key.Equals(tableName)).Value;
        }

        public IList<SqlParameterData> Parameters { get { return parameters; }  }

        public Dictionary<string, string> Filter { get; private set; }

        /// <summary>
        /// Parameters from the generator take precedence. Earlier parameters whose names the
        /// generator lacks (compared case-insensitively) are appended. The list is then replaced,
        /// so references to the old Parameters list no longer see changes.
        /// </summary>
        public void CreateParameter()
        {
            ParameterCreated = true;
            if (SqlGenerator != null)
            {
                var newParameters = SqlGenerator.CreateParameters();
                foreach (var param in parameters)
                {
                    if (!newParameters.Any (p => p.Name.Equals (param.Name, StringComparison.InvariantCultureIgnoreCase)))
                        newParameters.Add (param);
                }
                parameters = newParameters;
            }
        }

        /// <summary>
        /// Looks up the name case-insensitively first. On a miss it asks the generator and stores
        /// the result in Parameters, so a later call finds it. Returns null when there is no
        /// generator or no matching property.
        /// </summary>
        public SqlParameterData GetParameterByName(string name)
        {
            foreach (var param in Parameters)
            {
                if (param.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                    return param;
            }

            var newParam = SqlGenerator?.CreateParameter(name);
            if (newParam != null)
                Parameters.Add(newParam);
            return newParam;
        }

        public string SqlInsert
        {
            get
            {
                // SqlInsert, SqlDelete and SqlUpdate each map to the first SqlExecute entry with
                // their state and Order 0. The getter gives "" when that entry is absent, and the
                // setter edits it or inserts a new one at the front of the list.
                var exec = SqlExecute.FirstOrDefault(p => p.State == RecordBase.UpdateStates.Inserted && p.Order == 0);
                if (exec != null)
                    return exec.Command;
                return "";
            }
            set
            {
                var exec = SqlExecute.FirstOrDefault(p => p.State == RecordBase.UpdateStates.Inserted && p.Order == 0);
                if (exec != null)
                    exec.Command = value;
                else
                    SqlExecute.Insert(0, new SqlExecute() { State = RecordBase.UpdateStates.Inserted, Order = 0, Command = value});
            }
        }

        public string SqlDelete
        {
            get
            {
                var exec = SqlExecute.FirstOrDefault(p => p.State == RecordBase.UpdateStates.Deleted && p.Order == 0);
                if (exec != null)
                    return exec.Command;
                return "";
            }
            set
            {
                var exec = SqlExecute.FirstOrDefault(p => p.State == RecordBase.UpdateStates.Deleted && p.Order == 0);
                if (exec != null)
                    exec.Command = value;
                else
                    SqlExecute.Insert(0, new SqlExecute() { State = RecordBase.UpdateStates.Deleted, Order = 0, Command = value });
            }
        }

        public string SqlUpdate
        {
            get
            {
                var exec = SqlExecute.FirstOrDefault(p => p.State == RecordBase.UpdateStates.Updated && p.Order == 0);
                if (exec != null)
                    return exec.Command;
                return "";
            }
            set
            {
                var exec = SqlExecute.FirstOrDefault(p => p.State == RecordBase.UpdateStates.Updated && p.Order == 0);
                if (exec != null)
                    exec.Command = value;
                else
                    SqlExecute.Insert(0, new SqlExecute() { State = RecordBase.UpdateStates.Updated, Order = 0, Command = value });
            }

        }

        public string SqlSelect
        {
            get
            {
                // Generated only while the field is empty; the result is cached, so later changes
                // to the generator's properties are not picked up until SqlSelect is set to null
                // or empty.
                if (string.IsNullOrEmpty(sqlSelect) && AutoGenerateSelectSql && SqlGenerator != null)
                {
                    sqlSelect = SqlGenerator.GetSqlSelect();
                }
                return sqlSelect;
            }
            set { sqlSelect = value; }
        }

        public string SqlCondition { get; set; }

        public string RefreshCondition { get; set; }

        public string RefreshQuery => sqlSelect + "  " + (string.IsNullOrEmpty(RefreshCondition) ? "WHERE ID=@Id" : RefreshCondition);

        public string SqlOrder { get; set; }

        public string SelectQuery
        {
            get
            {
                // Limit 0 means no paging. When DbInfo is null or Mobile is set, a LIMIT clause
                // such as "LIMIT 20,10" follows the order clause. Otherwise the whole select is
                // upper-cased and "SELECT " becomes "SELECT FIRST n ".
                if (Limit == 0)
                    return (SqlSelect + "  " + GetSelectCondition()) + " " + SqlOrder;
                if (DbInfo?.Mobile ?? true)
                    return SqlSelect + "  " + GetSelectCondition() + " " + SqlOrder + " LIMIT " + offlimit;
                return (SqlSelect.ToUpper().Replace("SELECT ", "SELECT FIRST " + Limit + " ") + "  " + GetSelectCondition()) +
                       " " + SqlOrder;
            }
        }

        /// <summary>
        /// SqlCondition is used as given, so it must include its own WHERE; filter values are
        /// joined with AND on separate lines. Filters "X=1" and "Y=2" with no condition give "
        /// WHERE X=1" followed by "AND Y=2"; with the condition "WHERE Z=3" the result starts
        /// "WHERE Z=3 AND X=1".
        /// </summary>
        private string GetSelectCondition()
        {
            if (string.IsNullOrEmpty(SqlCondition) && Filter.Count == 0)
                return "";
            if (Filter.Count == 0)
                return SqlCondition;
            var sb = new StringBuilder();
            var i = 0;
            foreach (var filter in Filter)
            {
                if (i++ > 0)
                    sb.AppendLine($"AND {filter.Value}");
                else
                    sb.AppendLine(filter.Value);
            }
            if (!string.IsNullOrEmpty(SqlCondition))
            {
                return $"{SqlCondition} AND {sb}";
            }
            return $" WHERE {sb}";
        }

        /// <summary>
        /// Created empty in the constructor and may hold several entries per state; the Sql...
        /// properties touch only the Order 0 entries.
        /// </summary>
        public List<SqlExecute> SqlExecute { get; }
    }
}
