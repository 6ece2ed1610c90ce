/*
 * Serves the dropdown-related script functions by switching on the upper-cased function name, and
 * hands any other name to the base handler. The table functions read or reload tables through
 * Data, run SQL with numbered placeholders, or add entries. The lookup functions walk the rows of
 * LOOKUPTABLE, obtained with GetVarOrTable, and make each row the current lookup row with
 * SetLookupTable. They then evaluate script expressions against that row through ExecuteTemp to
 * build one DataItem per row. SELECT searches the same LOOKUPTABLE for a row position. Every name
 * listed in the switch returns true, even when a wrong argument count leaves the result null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BraneRa;
using LorleVel;
using MeldaVex.DBConnection;

namespace ScriptEngine.FunctionHandlers
{
    public class ComboboxFunctionHandler : BaseFunctionHandler
    {
        public ComboboxFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            // ToUpper makes function names case-insensitive, so table and Table both reach the
            // TABLE case.
            switch (function.ToUpper())
            {
                #region ComboboxFunctions
                case "TABLE":
                    if (parameter.Length == 1)
                    {
                        result = Data.GetTable(parameter[0].ToString());
                    }
                    break;
                case "RELOAD":
                    if (parameter.Length == 1)
                    {
                        // The as-cast means a table that is not an IRecordList comes back as null.
                        // Only an IRecordList table has Load called on it.
                        IRecordList tabel = Data.GetTable(parameter[0].ToString()) as IRecordList;
                        if (tabel != null)
                        {
                            tabel.Load();
                        }
                        result = tabel;
                    }
                    break;
                case "SQLTABLE":
                    result = GetSqlTable(parameter);
                    break;
                case "LOADTABLE":
                    result = LoadTable(parameter);
                    break;
                case "ADDENTRY":
                    result = AddEntry(parameter);
                    break;
                case "LOOKUPVALUE":
                    result = LookupWithAutoReference(executionObject, caller, parameter);
                    break;
                case "TABLEWITHCONDITION":
                    result = GetTableWithCondition(parameter);
                    break;
                case "LOOKUPVALUEWITHREFERENCE":
                    result = LookupWithReference(executionObject, caller, parameter);
                    break;
                case "SELECT":
                    // SELECT needs exactly two arguments: the value to find and the name of the
                    // field to read from each row.
                    if (parameter.Length == 2)
                    {
                        result = Select(executionObject, parameter[0]?.ToString(), parameter[1]?.ToString());
                    }
                    break;
                #endregion
                default:
                    return base.Execute(executionObject, function, caller, parameter, out result);
            }
            return true;
        }

        private IList GetSqlTable(object[] parameter)
        {
            string sql = (string)parameter[0];
            for (int i = 1; i < parameter.Length; i++)
            {
                sql = sql.Replace("@" + i.ToString() + "@", "'" + parameter[i]?.ToString().Replace("'", "''") + "'");
            }
            return Data.GetSqlTable("DROPDOWN", sql);
        }

        /// <summary>
        /// Treats parameter[0] as the table name and copies the remaining arguments, in order, into
        /// a new array for Data.FillTable. For example, LOADTABLE(T, 1, 2) passes T and the array
        /// [1, 2]. At least one argument is needed.
        /// </summary>
        private IList LoadTable(object[] parameter)
        {
            string table = (string)parameter[0];
            object[] param = new object[parameter.Length - 1];
            for (int i = 1; i < parameter.Length; i++)
            {
                param[i - 1] = parameter[i];
            }
            IList result = Data.FillTable(table, param);
            return result;
        }

        private IList GetTableWithCondition(object[] parameter)
        {
            // parameter[1] becomes a FilterConditions, which Data.GetTable applies to the table
            // named by parameter[0].
            FilterConditions filter = new FilterConditions(parameter[1].ToString());
            IList result = Data.GetTable(parameter[0].ToString(), filter);
            return result;
        }

        /// <summary>
        /// Returns false without calling anything when Data does not implement IEingabeScriptData.
        /// Otherwise the first three arguments are passed as strings and every argument from index
        /// 3 on is passed as one list, so five arguments put the last two in the list.
        /// </summary>
        private bool AddEntry(object[] parameter)
        {
            IEingabeScriptData d = Data as IEingabeScriptData;
            if (d == null)
                return false;
            return d.AddEntry(parameter[0]?.ToString(), parameter[1]?.ToString(), parameter[2]?.ToString(), new List<object>(parameter).GetRange(3, (new List<object>(parameter)).Count - 3));
        }

        /// <summary>
        /// Works like LookupWithAutoReference, but fields[0] is the script expression for each
        /// row's hidden value and fields[1] onward are the visible expressions. A field that is
        /// only whitespace is added literally instead of being evaluated. Because Trim only clears
        /// the ends, such a field widens the gap: fields giving x, a single space and y produce x,
        /// three spaces, y.
        /// </summary>
        private List<DataItem> LookupWithReference(IScriptExecutionObject executionObject, object caller, object[] fields)
        {
            // With no LOOKUPTABLE this returns null, not an empty list.
            IList docTypeTable = (IList)GetVarOrTable(executionObject, "LOOKUPTABLE");
            if(docTypeTable == null)
                return null;
            List<DataItem> result = new List<DataItem>();
            foreach (IRec item in docTypeTable)
            {
                try
                {
                    // SetLookupTable has to run before ExecuteTemp so that the expressions read
                    // this row.
                    Data.SetLookupTable(item);
                    if (item != null)
                    {
                        object hidden = null;
                        // A row whose hidden expression yields null is left out of the result.
                        executionObject.ExecuteTemp("HIDDEN = " + fields[0]?.ToString(), caller).TryGetValue("HIDDEN", out hidden);
                        if (hidden == null)
                        {
                            continue;
                        }
                        string text = "";
                        for (int i = 1; i < fields.Length; i++)
                        {
                            object visible = null;
                            if (String.IsNullOrWhiteSpace(fields[i].ToString()))
                            {
                                visible = fields[i].ToString();
                            }
                            else
                                executionObject.ExecuteTemp("VISIBLE = " + fields[i]?.ToString(), caller).TryGetValue("VISIBLE", out visible);
                            if (visible != null)
                            {
                                text += " " + visible;
                            }
                        }
                        text = text.Trim();
                        result.Add(new DataItem(text, hidden, item));
                    }
                }
                catch (Exception e)
                {
                    // A row that throws is logged and skipped, and the loop goes on with the next
                    // row.
                    ErrorCollector.Instance.Add(e, DalnoNor.MessageStatus.Error, null);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one DataItem per LOOKUPTABLE row. The hidden value comes from the row's
        /// [LOOKUP.ID], and the display text comes from every entry of fields evaluated as a script
        /// expression. Non-null results are joined with single spaces and trimmed, so fields giving
        /// A, null and B produce A B.
        /// </summary>
        private List<DataItem> LookupWithAutoReference(IScriptExecutionObject executionObject, object caller, object[] fields)
        {
            IList docTypeTable = (IList)GetVarOrTable(executionObject, "LOOKUPTABLE");
            if(docTypeTable == null)
                return null;
            List<DataItem> result = new List<DataItem>();
            foreach (IRec item in docTypeTable)
            {
                try
                {
                    Data.SetLookupTable(item);
                    if (item != null)
                    {
                        object hidden = null;
                        executionObject.ExecuteTemp("HIDDEN = [LOOKUP.ID];", caller).TryGetValue("HIDDEN", out hidden);
                        if (hidden == null)
                        {
                            continue;
                        }
                        string text = "";
                        foreach (object item2 in fields)
                        {
                            object visible = null;
                            executionObject.ExecuteTemp("VISIBLE = " + item2, caller).TryGetValue("VISIBLE", out visible);
                            if (visible != null)
                            {
                                text += " " + visible;
                            }
                        }
                        text = text.Trim();
                        result.Add(new DataItem(text, hidden, item));
                    }
                }
                catch (Exception e)
                {
                    ErrorCollector.Instance.Add(e, DalnoNor.MessageStatus.Error, null);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the position of the first LOOKUPTABLE row whose value for the field named
        /// compare2, read with GetParamValue, equals compare1 in a case-sensitive ordinal
        /// comparison. Entries that are not IRec are skipped but still count toward the position,
        /// so a match in the third entry returns 2. Returns null when either argument is null or
        /// empty, when the table is missing, or when nothing matches.
        /// </summary>
        private int? Select(IScriptExecutionObject executionObject, string compare1, string compare2)
        {
            if(string.IsNullOrEmpty(compare1))
                return null;
            if (string.IsNullOrEmpty(compare2))
                return null;
            IList lookupTable = (IList)GetVarOrTable(executionObject, "LOOKUPTABLE");
            if (lookupTable == null)
                return null;
            int index = 0;
            for (; index < lookupTable.Count; index++)
            {
                IRec item = lookupTable[index] as IRec;
                if (item != null)
                {
                    if (compare1.Equals(GetParamValue(item, compare2)?.ToString()))                    
                        return index;
                }
            }
            return null;
        }
    }
}
