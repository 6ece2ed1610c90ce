/*
 * Turns script function calls into record data reads and record operations. Execute first checks
 * whether the name is wrapped in square brackets. If so, it treats the inner text as a data path
 * and resolves it against the calling record, the master record, the caller's own public
 * properties or a field value of the script data. Any other name is upper-cased and matched
 * against a fixed set of record operations, and unknown names go to the base handler. Find and
 * Filter accept either a dotted table path, resolved through Data.GetTable, or a record list
 * passed directly; Clone reuses Find to pick the record it clones.
 */
using PDF.Parser;
using PDF.Parser.Interfaces;
using ScriptEngine;
using ScriptEngine.FunctionHandlers;
using System;
using System.Linq;
using System.Reflection;
using LorleVel;
using MeldaVex.DBConnection;

namespace PDF.Engine.FunctionHandler
{
    public class DataFunctionHandler : BaseFunctionHandler
    {
        public DataFunctionHandler(IScriptData data)
            : base(data)
        {
        }

        /// <summary>
        /// Returning true means the call was handled and result holds its value. Returning false,
        /// from the "This" branch when no property matches or from the base handler, reports the
        /// name as not handled here.
        /// </summary>
        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            // Only the bracket test and the switch use the upper-cased copy; the path is cut from
            // the unchanged function text so its casing reaches the lookups.
            string func = function.ToUpper();
            result = null;
            if (isData(func))
            {
                // Drops the first and last characters, which are the brackets: "[Current.Name]"
                // becomes "Current.Name".
                string temp = function.Substring(1, function.Length - 2);
                // Plain "Current" returns the caller record itself, while "Current.Name" skips the
                // 8 characters of "Current." and reads Name case-insensitively. A caller that is
                // not an IRec gives null.
                if (temp.StartsWith("Current", StringComparison.OrdinalIgnoreCase))
                {
                    IRec rec = caller as IRec;
                    result = (temp.StartsWith("Current.", StringComparison.OrdinalIgnoreCase)) ? rec?.GetValueIC(temp.Substring(8)) : rec;
                    
                }
                else if(temp.StartsWith("MasterRecord.", StringComparison.OrdinalIgnoreCase))
                {
                    // The cast requires Data to implement IParserData. Substring(13) skips
                    // "MasterRecord.", and the rest is looked up as a public instance property,
                    // ignoring case; an unknown name yields null but still counts as handled.
                    IBefundParams rec = ((IParserData)Data).MasterRec;
                    var prop = rec.GetType().GetProperty(temp.Substring(13),BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                    result = prop?.GetValue(rec);
                    return true;
                }
                else if (temp.StartsWith("This", StringComparison.OrdinalIgnoreCase))
                {
                    // "This" alone (length 4) has no property name, so it gets null here and is
                    // reported as unhandled; otherwise Substring(5) skips "This.".
                    var prop = temp.Length > 4 ? caller.GetType().GetProperty(temp.Substring(5), BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance) : null;
                    if (prop == null)
                        return false;
                    result = prop.GetValue(caller);
                }
                else
                {
                    // Any other bracketed path goes unchanged to Data.GetFieldValue.
                    result = Data.GetFieldValue(temp);
                }
                return true;
            }
            // Matching against the upper-cased name makes these function names case-insensitive in
            // scripts.
            switch (func)
            {
                case "FIND":
                    result = Find(parameter);
                    return true;
                case "FILTER":
                    result = Filter(parameter);
                    return true;
                case "CLONE":
                    result = Clone(parameter);
                    return true;
                case "COPY":
                    // Arguments that are not records become null through the casts, and Copy then
                    // returns false.
                    result = Copy(parameter[0] as IRecBase, parameter[1] as IRecBase);
                    return true;
                case "GETRECNO":
                    result = GetRecNo(parameter[0].ToString(), parameter[1]);
                    return true;
                case "CURRENTRECORD":
                    result = CurrentRecord(parameter[0].ToString());
                    return true;
                case "ADDPROPERTY":
                    // The stored value is also returned so the call can be used inside an
                    // expression.
                    Data.AddProperty(parameter[0].ToString(), parameter[1]);
                    result = parameter[1];
                    return true;
                case "CREATERECORD":
                    result = CreateRecord(parameter[0].ToString(), parameter[1]?.ToString());
                    return true;
                case "SETRECORD":
                    result = SetRecord(parameter[0].ToString(), parameter[1]);
                    return true;
                case "SETVALUE":
                    result = SetRecValue(parameter[0] as IRecBase, parameter[1]?.ToString(), parameter[2]); 
                    return true;
                case "HANDLEACTION":
                    // The first argument must parse as an int action code; with only one argument,
                    // Data.ExchangeObject is passed as the second value.
                    result = Data.HandleAction(int.Parse(parameter[0].ToString()), parameter.Length > 1 ? parameter[1] : Data.ExchangeObject);
                    return true;
                default:
                    return base.Execute(executionObject, function, caller, parameter, out result);
            }

        }

        /// <summary>
        /// The change entry is added to ChangedRecords whatever SetValueIC returns; the returned
        /// bool is SetValueIC's result, or false for a null record.
        /// </summary>
        private bool SetRecValue(IRecBase rec, string prop, object val)
        {
            if (rec == null)
                return false;

            var ret =rec.SetValueIC(val, prop);
            
            rec.ChangedRecords.Add(new MeldaVex.DBConnection.SqlParameterData(prop, val));
            return ret;
        }
        /// <summary>
        /// The name is upper-cased before storing, so "adr" and "ADR" address the same global; the
        /// value is returned as the call result.
        /// </summary>
        private object SetRecord(string recordName, object val)
        {
            Data.AddGlobal(recordName.ToUpper(), val);
            return val;
        }
        /// <summary>
        /// Returns null when there is no current record.
        /// </summary>
        private object CurrentRecord(string propName)
        {
            return Data.CurrentRecord?.GetValueIC(propName);

        }
        private object CreateRecord(string tableName, string parameter)
        {
            return Data.GetNewRecord(tableName,parameter);
        }

        /// <summary>
        /// With two arguments, the first is split by SplitFieldName: element 0 names the table, and
        /// the elements after it form the field path passed to Locate together with the search
        /// value. If the table is not an IRecordList, the result is null.
        /// </summary>
        private object Find(object[] parameter)
        {
            if (parameter.Length == 2)
            {
                var names = SplitFieldName(parameter[0].ToString());
                if (!(Data.GetTable(names[0]) is IRecordList list))
                {
                    return null;
                }
                return list.Locate(names.CopyFrom(1).ToList(), parameter[1]);
            }
            // With three arguments, the list is given directly and the path is split on dots, e.g.
            // "Adresse.Ort" becomes ["Adresse", "Ort"]. Any other argument count returns null.
            if (parameter.Length == 3)
            {
                if (!(parameter[0] is IRecordList list))
                {
                    return null;
                }

                var names = parameter[1]?.ToString().Split('.');
                return list.Locate(names.ToList(), parameter[2]);
            }
            return null;
        }

        /// <summary>
        /// Accepts the same argument forms as Find; only a RecordBase hit is cloned through
        /// Data.GetCloneRecord, and anything else gives null.
        /// </summary>
        private object Clone(object[] parameter)
        {
            RecordBase rec = Find(parameter) as RecordBase;
            if (rec == null)
            {
                return null;
            }
            return Data.GetCloneRecord(rec);
            
        }

        /// <summary>
        /// Copies the values of source into dest and returns false when either is null.
        /// </summary>
        private bool Copy(IRecBase source, IRecBase dest)
        {
            if (source == null || dest == null)
                return false;

            dest.CopyValues(source);
            return true;
        }

        /// <summary>
        /// Four arguments mean a list, two strings and a value, all handed to the list's
        /// string-based Filter. Any other count treats the first argument as a table path like Find
        /// and the second as the filter value.
        /// </summary>
        private object Filter(object[] parameter)
        {
            if (parameter.Length == 4)
            {
                if (!(parameter[0] is IRecordList list1))
                {
                    return null;
                }
                return list1.Filter(parameter[1].ToString(), parameter[2].ToString(), parameter[3]);
            }
            else
            {
                var fields = SplitFieldName(parameter[0].ToString());
                if (!(Data.GetTable(fields[0]) is IRecordList list1))
                {
                    return null;
                }
                return list1.Filter(fields.CopyFrom(1).ToList(), parameter[1]);
            }
        }

        /// <summary>
        /// Returns null for a null recNo, an unresolvable path, a table that is not a list, an
        /// empty list or a recNo whose text is not an integer. Both 3 and "3" select list[3].
        /// </summary>
        private object GetRecNo(string fieldName, object recNo)
        {
            if (recNo == null)
                return null;

            var names = SplitFieldName(fieldName);
            if (names == null)
                return null;
            if (!(Data.GetTable(names[0]) is IRecordList list))
            {
                return null;
            }
            if (list.Count > 0 && int.TryParse(recNo.ToString(), out int iRecNo))
                return list[iRecNo];
            return null;
        }

        /// <summary>
        /// The name is trimmed before the test, so " [Current] " counts as data while "Find" does
        /// not.
        /// </summary>
        private bool isData(string function)
        {
            return function.ToUpper().Trim().StartsWith("[") && function.ToUpper().Trim().EndsWith("]");
        }


    }
}
