/*
 * Declares how SQL for one table, identified by a short id, is built: a select, per-record change
 * statements, and parameters.
 */
using System.Collections.Generic;
using LorleVel;

namespace MeldaVex.DBConnection
{
    public interface ISqlGenerator
    {
        short TableId { get; }
        string GetSqlSelect();
        IEnumerable<SqlExecute> GetChangeSql(IRecBase record);
        IList<SqlParameterData> CreateParameters();
        SqlParameterData CreateParameter(string propertyName);
    }
}
