/*
 * Serves a document parser as its data source: script names are resolved to global variables,
 * named record sets, the THIS and LOOKUP single-record lists, the loaded master row or ad-hoc SQL
 * tables. Globals keep upper-cased, trimmed keys, and a missing key is handed to the parser
 * registered through Subscribe, so Subscribe has to come before any lookup of an unset global.
 * Prepare clears the globals to CURRENTPAGE = 0 and resets every record set before a run. PostAll
 * writes each changed record set inside one transaction and then refreshes the affected records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BraneRa;
using PDF.Engine;
using PDF.Engine.FunctionHandler;
using PDF.Engine.Interfaces;
using PDF.Parser.Interfaces;
using PDF.Parser.Parser;
using ScriptEngine;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.GZip;
using QuaneNo.Records;

namespace PDF.Engine.DataModuls
{
    public class ParserDataBasis : DbConnectionBase, IViewModel, IParserData, IDataModul, IScriptData
    {
        /// <summary>
        /// Built in the constructor around this instance, so its script functions read data through
        /// this module; AddFunctionHandler hands it out.
        /// </summary>
        private readonly PDF.Engine.FunctionHandler.DataFunctionHandler dataFunctionHandler;
        /// <summary>
        /// Set only while PostAll runs its update loop and cleared again before the refresh, so
        /// GetNewId draws ids inside the open transaction during updates and with null at any other
        /// time.
        /// </summary>
        protected IDataTransaction CurrentTransaction;
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Holds exactly one record after SetLookupTable and is returned when a script asks for the
        /// table name "LOOKUP".
        /// </summary>
        public RecordList<IRecBase> LookUp;

        /// <summary>
        /// First row loaded by SetMasterTable; a name matching its table name resolves to it, and
        /// PrepareParams reads its OBJEKT value.
        /// </summary>
        protected RecordFields masterTable;
        private IParser parser;
        /// <summary>
        /// Holds one record after SetTable and is returned for the table name "THIS".
        /// </summary>
        public RecordList<IRecBase> ThisTable;
        /// <summary>
        /// Fetched from the data provider on the first PreserveData or LoadPreservedValue call and
        /// reused after that.
        /// </summary>
        private FormDataPreserver dataPreserver;
        public ParserDataBasis(DbController cont)
            : base(cont)
        {
            this.Globals = new Dictionary<string, object>();
            this.dataFunctionHandler = new PDF.Engine.FunctionHandler.DataFunctionHandler(this);
            this.RecordSets = new List<IParserRecordSet>();
        }

        protected List<IParserRecordSet> RecordSets { get; }

        public Dictionary<string, object> Globals { get; }

        public IBefundParams MasterRec { get; set; }
        public IRec CurrentRecord { get; set; }
        public object ExchangeObject { get; set; }

        #region Shared

        public object HandleAction(int actionid, object parameter)
        {
            return this.Controller.HandleAction(actionid, parameter);
        }

        public void ShowMessage(string message, string caption)
        {
            this.Controller.DisplayMessage(message, caption, UnitTypeDefs.MessageTyp.Dialog);
        }

        /// <summary>
        /// Replaces any existing value; keys are compared as given, unlike Globals, which
        /// normalises case and whitespace.
        /// </summary>
        public void AddProperty(string key, object value)
        {
            if (this.Properties.ContainsKey(key))
            {
                this.Properties.Remove(key);
            }
            this.Properties.Add(key, value);
        }

        /// <summary>
        /// CURRENTPAGE has to exist after the clear, because GetRecordField unboxes it to int and a
        /// missing value would fail there.
        /// </summary>
        public void Prepare()
        {
            this.Globals.Clear();
            this.AddGlobal("CURRENTPAGE", 0);
            foreach (var recSet in this.RecordSets)
            {
                recSet.Reset();
            }
        }

        public string GetDeleteFolder()
        {
            return Path.Combine(this.Controller.DevInfo.Config.TempPath, "DEL");
        }

        /// <summary>
        /// Type 1 expects param[0] to be a byte array and param[1] a DateTime; if the date or the
        /// data is missing, the result is null. Any exception is logged and null is returned, and
        /// every other type also gives null.
        /// </summary>
        public object GetObject(int objectTyp, object[] param)
        {
            switch (objectTyp)
            {
                case 1:
                    try
                    {
                        DateTime? date = param[1] as DateTime?;
                        if (!date.HasValue || param[0] == null || param[0] is DBNull)
                        {
                            return null;
                        }

                        var ms = ClassSignature.GetBitmapFromData((byte[])param[0], date.Value);
                        return ms;
                    }
                    catch (Exception ex)
                    {
                        var logger = SingletonProvider<ErrorCollector>.Instance;
                        logger.Add(ex);
                    }
                    break;
            }
            return null;
        }

        #endregion Shared

        #region IParserData Members

        /// <summary>
        /// A global takes precedence over a table of the same name. Because GetGlobal is called
        /// first, a name that is not set may make the parser compute it before any table is tried.
        /// </summary>
        public object GetVarOrTable(string tableName)
        {
            object var = this.GetGlobal(tableName);
            if (var != null)
            {
                return var;
            }
            return this.GetTable(tableName);
        }

        public int GetNewId()
        {
            return GetNextId(this.CurrentTransaction);
        }

        /// <summary>
        /// The old list is replaced, not extended; rec must be an IRecBase or the cast throws.
        /// </summary>
        public void SetTable(IRec rec)
        {
            this.ThisTable = new RecordList<IRecBase>() { (IRecBase)rec };
        }

        public void SetLookupTable(IRec rec)
        {
            this.LookUp = new RecordList<IRecBase>() { (IRecBase)rec };
        }

        /// <summary>
        /// Normalises the key so that " page " and "Page" both end up stored as "PAGE"; an existing
        /// entry is overwritten.
        /// </summary>
        public void AddGlobal(string key, object val)
        {
            key = key.ToUpper().Trim();
            if (this.Globals.ContainsKey(key))
            {
                this.Globals.Remove(key);
            }
            this.Globals.Add(key, val);
        }

        /// <summary>
        /// On a miss the parser is asked to compute the key, then the dictionary is read again, so
        /// a value stored under the key during that call is returned; otherwise the result is null.
        /// </summary>
        public virtual object GetGlobal(string key)
        {
            object value;
            if (!this.Globals.TryGetValue(key.ToUpper().Trim(), out value))
            {
                this.parser.CalculateGlobal(key);
            }
            this.Globals.TryGetValue(key.ToUpper().Trim(), out value);
            return value;
        }

        public void Subscribe(IParser obs)
        {
            this.parser = obs;
        }

        public object RequestDefaults(IRec rec, string when)
        {
            return this.parser?.GetDefaults(rec, when);
        }

        /// <summary>
        /// masterTable is cleared first, so a failed load leaves it null. Parameter values are
        /// copied by name into the description built by the static GetArbitraryTable, and only the
        /// first row is kept. The result is false when the load fails or returns no rows.
        /// </summary>
        public bool SetMasterTable(ParserTable table)
        {
            this.masterTable = null;
            var recList = new RecordList<RecordFields>(this.DbConn, GetArbitraryTable(this.Controller.DevInfo.DbLoader.DbVersion, table));

            foreach (var parameter in table.Parameters)
            {
                recList.Table.GetParameterByName(parameter.Name).Value = parameter.Value;
            }

            if (recList.Load() && recList.Count > 0)
            {
                this.masterTable = recList[0];
            }
            else
            {
                return false;
            }
            return true;
        }

        public IList GetSqlTable(string name, string sql)
        {
            var table = new ParserTable(name, sql);
            return this.GetArbitraryTable(table);
        }

        /// <summary>
        /// The Contains check keeps repeated calls from registering the same handler twice.
        /// </summary>
        public virtual void AddFunctionHandler(List<IScriptFunctionHandler> handlers)
        {
            if (!handlers.Contains(this.dataFunctionHandler))
            {
                handlers.Add(this.dataFunctionHandler);
            }
        }

        public object GetSettings(string field)
        {
            // Settings exist only for a configuration that implements IAndroidConfiguration; any
            // other gives null, as does a missing settings object.
            if (!(this.Controller.DevInfo.Config is IAndroidConfiguration config))
            {
                return null;
            }

            var value = config.AndroidSettings?.GetPropertyIC(field);
            return value;
        }

        /// <summary>
        /// The loaded list is stored as a global under the table name (upper-cased by AddGlobal),
        /// so later GetTable or GetVarOrTable calls find it; a failed load stores null.
        /// </summary>
        public void AddSqlTable(ParserTable pt)
        {
            var recList = this.GetArbitraryTable(pt);

            this.AddGlobal(pt.TableName, recList);
        }

        public void PreserveData()
        {
            if (this.dataPreserver == null)
            {
                this.dataPreserver = this.Controller.DataProvider.GetDataModul("FormDataPreserver") as FormDataPreserver;
            }
            // If the provider gives no FormDataPreserver, the null-conditional call skips
            // preservation silently.
            this.dataPreserver?.PreserveData(this.parser.GetPreservedmasterRec(), this.parser.Doc.DocView.Tabs);
        }

        public void LoadPreservedValue(IParserControl currentControl)
        {
            if (this.dataPreserver == null)
            {
                this.dataPreserver = this.Controller.DataProvider.GetDataModul("FormDataPreserver") as FormDataPreserver;
            }
            this.dataPreserver?.LoadPreservedValue(this.MasterRec, currentControl);
        }
        #endregion IParserData Members

        #region Filling Tables

        public IList GetTable(string tableName, FilterConditions conditions)
        {
            return this.GetTablewithCondition(this.TablenameToRecList(tableName), conditions);
        }

        public IList GetTable(string tableName)
        {
            return this.TablenameToRecList(tableName);
        }

        /// <summary>
        /// Values are assigned by position: parameter[i] goes to Parameters[i]. The result is null
        /// when the name does not resolve to an IRecordList or when the load fails.
        /// </summary>
        public IList FillTable(string tableName, object[] parameter)
        {
            var recordList = this.GetTable(tableName) as IRecordList;
            if (recordList == null)
            {
                return null;
            }

            for (int i = 0; i < parameter.Length; i++)
            {
                recordList.Table.Parameters[i].Value = parameter[i];
            }

            if (recordList.Load())
            {
                return recordList;
            }
            return null;
        }

        /// <summary>
        /// Without a table description, or without a list, nothing is prepared; PrepareLoad passes
        /// null when no parser is subscribed.
        /// </summary>
        public virtual void PrepareParams(IRecordList recList, IDataTransaction trans, ParserTable table = null)
        {
            if (table == null || recList == null)
            {
                return;
            }

            // An explicit select with no condition replaces the list's own select, and the old
            // ordering is dropped so it cannot refer to columns the new select lacks.
            if (!table.ConditionSpecified && table.SqlSelectSpecified)
            {
                recList.Table.SqlSelect = table.SqlSelect;
                recList.Table.SqlOrder = null;
            }

            if (!string.IsNullOrEmpty(table.Condition))
            {
                recList.Table.Filter.Add("CONDITION", table.Condition);
            }

            // Parameters the list does not yet know are created with string type before their
            // value is set, so every table parameter ends up assigned.
            foreach (var parameter in table.Parameters)
            {
                if (recList.Table.GetParameterByName(parameter.Name) == null)
                {
                    recList.Table.Parameters.Add(new SqlParameterData(parameter.Name, DbType.String));
                }
                recList.Table.GetParameterByName(parameter.Name).Value = parameter.Value;
            }

            // @Objekt is filled from the master row and action 1107 is fired with it; @Jahr
            // receives the current year. Any exception in this block, such as a null master row,
            // is discarded so preparation still completes.
            try
            {
                var param = recList.Table?.GetParameterByName("@Objekt");
                if (param != null)
                {
                    param.Value = this.masterTable.GetValueIC("OBJEKT");
                    this.Controller.HandleAction(1107, param.Value);
                }

                param = recList.Table?.GetParameterByName("@Jahr");
                if (param != null)
                {
                    param.Value = DateTime.Today.Year;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Filling Tables

        #region Storing Values

        /// <summary>
        /// Clears the current transaction and reports success without writing anything; derived
        /// classes may override it.
        /// </summary>
        public virtual bool PostAllSeperately(ParserFileInfo destInfo)
        {
            bool success = true;
            try
            {
                this.CurrentTransaction = null;

                return success;
            }
            catch (Exception ex)
            {
                destInfo.Success = ParserSucess.Error;
                destInfo.ErrorInfo = ex.Message;
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// The transaction flag is the negation of DevInfo.Config.IsPc. Changed sets are updated in
        /// order and the loop stops at the first failure. On success, the given records and
        /// MasterRec are refreshed inside the same transaction. On failure, the transaction's last
        /// exception message goes to destInfo and the transaction is rolled back. Thrown exceptions
        /// are logged and reported as an error.
        /// </summary>
        public bool PostAll(ParserFileInfo destInfo, List<IRecBase> recordsToRefresh)
        {
            bool success = true;
            try
            {
                using (IDataConnection dataConn = this.DbConn.OpenDataConnection())
                {
                    using (IDataTransaction trans = dataConn.GetDataTransaction(!this.DevInfo.Config.IsPc))
                    {
                        this.CurrentTransaction = trans;

                        foreach (var recSet in this.GetChangedTables())
                        {
                            success = recSet.Update(trans);
                            if (!success)
                            {
                                break;
                            }
                        }

                        this.CurrentTransaction = null;
                        if (success)
                        {
                            if (recordsToRefresh != null)
                            {
                                foreach (var rec in recordsToRefresh)
                                {
                                    rec.Refresh(trans);
                                }
                            }

                            this.MasterRec.Refresh(trans);
                        }
                        else
                        {
                            destInfo.Success = ParserSucess.Error;
                            destInfo.ErrorInfo = trans.ErrorHandler.LastException?.Message;
                            trans.Rollback();
                        }
                    }
                }
                return success;
            }
            catch (Exception ex)
            {
                destInfo.Success = ParserSucess.Error;
                destInfo.ErrorInfo = ex.Message;
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(ex);
                return false;
            }
        }

        #endregion Storing Values

        #region GetRecordValue

        /// <summary>
        /// A record field wins first. Otherwise a dotted name such as "PAT.NAME.FIRST" reads global
        /// "PAT" as an IRec and asks it for "NAME.FIRST". A global that is not an IRec gives null,
        /// and a name without dots falls back to the global of that whole name.
        /// </summary>
        public object GetFieldValue(string fieldName)
        {
            object value = this.GetRecordField(fieldName);
            if (value == null)
            {
                string[] terms = fieldName.Split('.');

                if (terms.Length > 1)
                {
                    var varValue = GetGlobal(terms[0]);
                    if (varValue == null)
                    {
                        return null;
                    }

                    var val = varValue as IRec;

                    StringBuilder build = new StringBuilder();
                    for (int i = 1; i < terms.Length; i++)
                    {
                        if (i > 1)
                        {
                            build.Append(".");
                        }

                        build.Append(terms[i]);
                    }
                    return val?.GetValueIC(build.ToString());
                }

                value = GetGlobal(fieldName);
                return value;
            }
            return value;
        }

        #endregion GetRecordValue

        #region GetNewRecord

        /// <summary>
        /// The record is described with record number 1 and passed to the ParserRecord overload.
        /// </summary>
        public IRec GetNewRecord(string tableName, string parameter)
        {
            ParserRecord prec = new ParserRecord(tableName, 1);

            return this.GetNewRecord(prec, parameter);
        }

        /// <summary>
        /// Properties[0] is the table name. A matching record set creates the new record; otherwise
        /// the variable or table of that name is returned if it is itself a record, and null if it
        /// is, for example, a list.
        /// </summary>
        public IRecBase GetNewRecord(ParserRecord pf, string parameter = "")
        {
            int? count = pf.RecordNo;
            if (!count.HasValue)
            {
                return null;
            }

            var recSet = this.TableNameToRecordSet(pf.Properties[0]);
            if (recSet != null)
            {
                var newRec1 = recSet.GetNewRecord(pf.RecordNo.Value, parameter);

                return newRec1;
            }

            // direktes Objekt (fie JOIN etc...) 
            var list = this.GetVarOrTable(pf.Properties[0]);
            return list as IRecBase;
        }

        public void InsertRecord(IRecBase rec)
        {
            // The copy is made through the type's parameterless constructor; a type that does not
            // produce an IRecBase that way is skipped.
            if (!(Activator.CreateInstance(rec.GetType()) is IRecBase newRec))
            {
                return;
            }

            newRec.CopyFrom(rec);
            newRec.ChangedRecords.Clear();
            // The change list and update state are carried over, so the copy is written the same
            // way as the source when its record set is posted.
            newRec.ChangedRecords.AddRange(rec.ChangedRecords);
            newRec.UpdateState = rec.UpdateState;
            // The record set is chosen by exact runtime type; if none matches, the copy keeps a
            // null Table and is not added anywhere.
            var recSet = this.RecordSets.FirstOrDefault(p => p.GetRecordType() == rec.GetType());
            newRec.Table = recSet?.GetDbList.Table;
            recSet?.AddClonedRecord(newRec);
        }

        public IRec GetCloneRecord(IRec rec)
        {
            if (!(Activator.CreateInstance(rec.GetType()) is IRecBase newRec))
            {
                return null;
            }

            newRec.CopyFrom((IRecBase)rec);
            newRec.ChangedRecords.Clear();
            // Unlike InsertRecord, the copy is marked unchanged with an empty change list, so its
            // own state holds no pending change after cloning.
            newRec.UpdateState = RecordBase.UpdateStates.Same;
            var recSet = this.RecordSets.FirstOrDefault(p => p.GetRecordType() == rec.GetType());
            recSet?.AddClonedRecord(newRec);
            
            return newRec;
        }

        #endregion GetNewRecord

        #region IViewModel overrides

        public Task OnReconnect()
        {
            return Task.CompletedTask;
        }
        public Task OnDisconnect()
        {
            return Task.CompletedTask;
        }

        #endregion IViewModel overrides

        #region Protected Methods

        /// <summary>
        /// A subscribed parser takes over loading preparation completely; without one,
        /// PrepareParams receives no table description and returns at once.
        /// </summary>
        protected void PrepareLoad(IRecordList recList, IDataTransaction trans)
        {
            if (this.parser != null)
            {
                this.parser.PrepareLoad(recList, trans);
                return;
            }
            this.PrepareParams(recList, trans, null);
        }

        /// <summary>
        /// The base version writes nothing and reports success; derived modules supply real writes.
        /// </summary>
        protected virtual bool WriteMasterRecord(IDataTransaction trans, IBefundParams masterRec, string table, string field, object value)
        {
            return true;
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Create Table with arbitray sql
        /// </summary>
        private IRecordList GetArbitraryTable(ParserTable table)
        {
            // The static overload has already added every parameter of the description, so each
            // lookup by name finds one. The result is null when the load fails.
            RecordList<RecordFields> recList = new RecordList<RecordFields>(this.DbConn, GetArbitraryTable(this.Controller.DevInfo.DbLoader.DbVersion, table));

            if (table.Parameters != null && table.Parameters.Count > 0)
            {
                foreach (var parameter in table.Parameters)
                {
                    recList.Table.GetParameterByName(parameter.Name).Value = parameter.Value;
                }
            }

            if (recList.Load())
            {
                return recList;
            }
            return null;
        }

        protected IParserRecordSet TableNameToRecordSet(string tableName)
        {
            // Matching ignores case under the current culture, and the first set registered with
            // that name wins.
            return this.RecordSets.FirstOrDefault(p => string.Equals(p.TableName, tableName, StringComparison.CurrentCultureIgnoreCase));
        }

        protected IEnumerable<IParserRecordSet> GetChangedTables()
        {
            return this.RecordSets.Where(p => p.IsChanged);
        }

        /// <summary>
        /// Names are tried in order: "#name" gives a record set's parser list, then THIS and
        /// LOOKUP, then a record set's database list, then the master row, then a global. A "#"
        /// name with no record set falls through with the "#" still attached.
        /// </summary>
        private IRecordList TablenameToRecList(string tableName)
        {
            if (tableName.StartsWith("#"))
            {
                var recSet = this.TableNameToRecordSet(tableName.Substring(1));
                if (recSet != null)
                {
                    return recSet.GetParserList;
                }
            }

            switch (tableName.ToUpper())
            {
                case "THIS":
                    return this.ThisTable;

                case "LOOKUP":
                    return this.LookUp;
            }

            var recordSet = this.TableNameToRecordSet(tableName);
            if (recordSet != null)
            {
                return recordSet.GetDbList;
            }

            if (this.masterTable?.Table != null && tableName.EqualsAlpha(this.masterTable.Table.Name))
            {
                // only return matching table
                RecordList<IRecBase> recList = new RecordList<IRecBase>() { this.masterTable };
                recList.Table = this.masterTable.Table;
                return recList;
            }
            object var = this.GetGlobal(tableName);

            return var as IRecordList;
        }

        private IRecordList GetTablewithCondition(IRecordList recList, FilterConditions conditions)
        {
            // Conditions are ANDed: a record is kept only when every one holds, and an empty
            // condition list keeps every record.
            RecordList<IRecBase> newList = new RecordList<IRecBase>();

            if (recList != null && recList.Count > 0)
            {
                foreach (var record in recList)
                {
                    // Filtering stops at the first element that is not an IRecBase, and the
                    // records matched so far are returned.
                    if (!(record is IRecBase rec))
                    {
                        break;
                    }

                    bool ok = true;
                    foreach (var cond in conditions)
                    {
                        ok = this.ConditionOk(rec, cond);
                        if (!ok)
                        {
                            break;
                        }
                    }

                    if (ok)
                    {
                        newList.Add(rec);
                    }
                }
                // A non-empty input always returns a list here, even an empty one; a null or empty
                // input reaches the code below with nothing added and gets null.
                return newList;
            }
            if (newList.Count > 0)
            {
                return newList;
            }

            return null;
        }

        private object GetParserRecordValue(ParserRecord feld, IRecBase record)
        {
            // The first property is the table name, so only the remaining path is passed on. With
            // a single property the range is empty.
            var value = record.GetValue(feld.Properties.GetRange(1, feld.Properties.Count - 1));
            return value;
        }

        private object GetUpdatedList(ParserRecord feld, IRecBase record)
        {
            var value = record.GetValue(feld.Properties.GetRange(1, feld.Properties.Count - 1));
            return value;
        }

        private bool ConditionOk(IRecBase record, FilterCondition cond)
        {
            var val = record.GetValueIC(cond.Name);
            return cond.IsTrue(val);
        }

        /// <summary>
        /// Für Seperate Befunde... nicht verwendet...
        /// </summary>
        private IRecordList GetPrimaryKeys(string tableName)
        {
            ParserParameter tableParameter = new ParserParameter("@TABLE") { Value = tableName };
            List<ParserParameter> parameters = new List<ParserParameter>() { tableParameter };

            // Reads the database's system catalog for the column names of the named table's
            // primary-key constraint, with the table name bound through @TABLE.
            ParserTable table = new ParserTable("PRIMKEY" + tableName, "select sg.rdb$field_name as field_name from rdb$indices ix left join rdb$index_segments sg on ix.rdb$index_name = sg.rdb$index_name left join rdb$relation_constraints rc on rc.rdb$index_name = ix.rdb$index_name where rc.rdb$constraint_type = 'PRIMARY KEY' and rc.rdb$relation_name= @TABLE", parameters);
            return this.GetArbitraryTable(table);
        }

        private IRecordList GetConstraints(string tableName)
        {
            ParserParameter tableParameter = new ParserParameter("@TABLE") { Value = tableName };
            List<ParserParameter> parameters = new List<ParserParameter>() { tableParameter };

            // Lists the non-system fields of the table that carry a not-null flag or a check
            // source, in field position order.
            ParserTable table = new ParserTable("CONSTRAINT" + tableName, "SELECT\r\n\tF.rdb$null_flag NOTNULL,\r\n  RF.RDB$FIELD_NAME FIELD_NAME,\r\n  F.RDB$VALIDATION_SOURCE FIELD_CHECK\r\nFROM RDB$RELATION_FIELDS RF\r\nJOIN RDB$FIELDS F ON (F.RDB$FIELD_NAME = RF.RDB$FIELD_SOURCE)\r\nLEFT OUTER JOIN RDB$CHARACTER_SETS CH ON (CH.RDB$CHARACTER_SET_ID = F.RDB$CHARACTER_SET_ID)\r\nLEFT OUTER JOIN RDB$COLLATIONS DCO ON ((DCO.RDB$COLLATION_ID = F.RDB$COLLATION_ID) AND (DCO.RDB$CHARACTER_SET_ID = F.RDB$CHARACTER_SET_ID))\r\nWHERE (RF.RDB$RELATION_NAME = @TABLE) AND (COALESCE(RF.RDB$SYSTEM_FLAG, 0) = 0) AND (F.rdb$null_flag is not NULL OR F.RDB$VALIDATION_SOURCE is not null)\r\nORDER BY RF.RDB$FIELD_POSITION;", parameters);
            return this.GetArbitraryTable(table);
        }

        private object GetRecordField(string term)
        {
            // The current page from the globals is passed to the ParserRecord constructor; this
            // depends on Prepare having stored CURRENTPAGE as an int.
            ParserRecord parserField = new ParserRecord(term, (int)this.GetGlobal("CURRENTPAGE"));

            IRecBase refRec = masterTable;
            // The master row matches only when the upper-cased table part equals its table name
            // exactly as stored; the field name is then upper-cased before the read.
            if (refRec?.Table != null && parserField.Properties[0].ToUpper().Equals(refRec.Table.Name))
            {
                parserField.FieldName = parserField.FieldName.ToUpper();
                return this.GetParserRecordValue(parserField, refRec);
            }

            var recList = this.GetTable(parserField.Properties[0]);
            // An explicit record number must lie within the list, and a field path must follow the
            // table name.
            if (recList != null && parserField.RecordNo != null && parserField.RecordNo >= 0 && parserField.RecordNo < recList.Count && parserField.Properties.Count > 1)
            {
                var rec = recList[(int)parserField.RecordNo] as IRecBase;
                return this.GetParserRecordValue(parserField, rec);
            }

            // Record number -1 joins the field value of every record with line breaks, and the
            // trailing break is trimmed: values A, B and C give "A\nB\nC".
            if (recList != null && parserField.RecordNo != null && parserField.RecordNo == -1 && recList.Count > 0)
            {
                string val = "";
                foreach (var item in recList)
                {
                    var rec = item as IRecBase;
                    val += this.GetParserRecordValue(parserField, rec)?.ToString() + "\n";
                }
                return val.TrimEnd();
            }
            return null;
        }

        /// <summary>
        /// Abgelegen Tabelle erzeugen
        /// </summary>
        public static TableDescription GetArbitraryTable(DbInfo dbInfo, ParserTable table)
        {
            // The description loads generic RecordFields rows and generates its change SQL
            // automatically.
            var retVal = new TableDescription(table.TableName)
            {
                AutoGenerateChangeSql = true,
                RecordType = typeof(RecordFields),
                FirstFieldIndex = 0,
                DbInfo = dbInfo
            };
            var select = table.SqlSelect;
            // The select is split at the first upper-case "WHERE" found after position 0. "SELECT
            // * FROM T WHERE X=@A" becomes select "SELECT * FROM T " and condition "WHERE X=@A"; a
            // lower-case "where" is not split.
            if (select.IndexOf("WHERE", StringComparison.Ordinal)>0)
            {
                retVal.SqlSelect = select.Substring(0, select.IndexOf("WHERE", StringComparison.Ordinal));
                retVal.SqlCondition = select.Substring(select.IndexOf("WHERE", StringComparison.Ordinal));
            }
            else
            {
                retVal.SqlSelect = select;
            }
            if (table.Parameters == null || table.Parameters.Count <= 0)
            {
                return retVal;
            }

            // Every parameter is declared as a string without a value; callers assign the values
            // by name afterwards.
            foreach (var parameter in table.Parameters)
            {
                retVal.Parameters.Add(new SqlParameterData(parameter.Name, DbType.String));
            }

            return retVal;
        }

        #endregion Private Methods
    }
}
