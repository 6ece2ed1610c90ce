/*
 * Holds one SQL statement with its parameter list and flags that callers read, while
 * SqlCommandQueue keeps an ordered list of such commands.
 */
using System.Collections.Generic;

namespace MeldaVex.DBConnection
{
    public class SqlCommand
    {
        protected bool skip;
        protected string sql;
        bool ignoreError;

        /// <summary>
        /// Every constructor creates an empty Parameters list, and the setter is private, so the
        /// list is never null after construction.
        /// </summary>
        public SqlCommand()
        {
            Parameters = new List<SqlParameterData>();
            skip = false;
        }

        public SqlCommand(string sqlString)
        {
            Parameters = new List<SqlParameterData>();
            sql = sqlString;
        }

        public SqlCommand(string sqlString, bool ignoreErrors)
        {
            Parameters = new List<SqlParameterData>();
            sql = sqlString;
            ignoreError = ignoreErrors;
        }

        public bool CausedError { get; set; }

        public string Sql
        {
            get { return sql; }
        }

        public bool Skip
        {
            get { return skip; }
        }

        public bool OmitCommandQueue { get; set; }

        public bool IgnoreError
        {
            get { return ignoreError; }
        }

        public List<SqlParameterData> Parameters { get; private set; }

        /// <summary>
        /// Replaces the SQL text only; Parameters and the flags stay as they are.
        /// </summary>
        public void ChangeSql(string newSql)
        {
            this.sql = newSql;
        }
    }


    public class SqlCommandQueue
    {
        public SqlCommandQueue()
        {
            // Commands keep their insertion order, as List does.
            SqlCommands = new List<SqlCommand>();
        }

        public List<SqlCommand> SqlCommands { get; private set; }
    }
}
