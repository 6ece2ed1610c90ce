/*
 * Gives scripts access to their data context. It holds a current record and an exchange object,
 * and registers function handlers, globals and properties. It reads whole tables, either by name,
 * with filter conditions, with parameters or from SQL text, as well as single field values,
 * variables and settings. It also creates, clones and defaults records, hands out new ids,
 * dispatches numbered actions and shows messages.
 */
namespace ScriptEngine
{
    using System.Collections;
    using System.Collections.Generic;
    using LorleVel;

    public interface IScriptData
    {
        #region Public Properties

        IRec CurrentRecord { get; set; }
        object ExchangeObject { get; set; }

        #endregion Public Properties

        #region Public Methods

        void AddFunctionHandler(List<IScriptFunctionHandler> handlers);

        void AddGlobal(string key, object global);

        void AddProperty(string key, object value);

        IList FillTable(string tableName, object[] parameter);

        IRec GetCloneRecord(IRec rec);

        int GetNewId();

        object GetFieldValue(string fieldName);

        IRec GetNewRecord(string tableName, string parameter);

        object GetObject(int objectTyp, object[] param);

        object GetSettings(string field);

        object GetVarOrTable(string tableName);

        IList GetSqlTable(string name, string sql);

        IList GetTable(string tableName);

        IList GetTable(string tableName, FilterConditions conditions);

        object HandleAction(int actionid, object parameter);

        void Prepare();

        object RequestDefaults(IRec rec, string when);

        void SetLookupTable(IRec recs);

        void SetTable(IRec recs);

        void ShowMessage(string message, string caption);

        #endregion Public Methods
    }
}
