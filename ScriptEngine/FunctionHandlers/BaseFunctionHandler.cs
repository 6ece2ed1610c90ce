/*
 * Serves as a base for script function handlers. Execute reports nothing handled unless a subclass
 * overrides it. The protected helpers resolve a name first against the current execution's
 * ResultList, then against the shared IScriptData, and, for names beginning with SYSTEM, against a
 * static property found by reflection. FunctionOf calls a public instance method on a resolved
 * object by name, choosing the overload from the runtime types of the remaining arguments.
 */
using BraneRa;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorleVel;

namespace ScriptEngine.FunctionHandlers
{
    public class BaseFunctionHandler : IScriptFunctionHandler
    {
        /// <summary>
        /// Shared data source consulted when a name is not found in an execution's ResultList.
        /// </summary>
        protected IScriptData Data;

        public BaseFunctionHandler(IScriptData data)
        {
            Data = data;
        }

        /// <summary>
        /// The default implementation handles nothing: it always yields a null result and false.
        /// </summary>
        public virtual bool Execute(IScriptExecutionObject executionObject, string function, object caller,
            object[] parameter, out object result)
        {
            result = null;
            return false;
        }

        protected object GetVariable(IScriptExecutionObject executionObject, string variable)
        {
            // Names are upper-cased before lookup, matching the upper-case keys MergeResultList
            // stores. A null from both sources falls through to GetProperty.
            if (!executionObject.ResultList.TryGetValue(variable.ToUpper(), out var value))
                value = Data.GetFieldValue(variable.ToUpper());

            return value ??  GetProperty(variable);
        }

        private object GetProperty(string function)
        {
            // Only names starting with SYSTEM, ignoring case and leading whitespace, are resolved
            // by reflection; anything else yields null.
            if (!function.ToUpper().Trim().StartsWith("SYSTEM"))
                return null;

            try
            {
                // The name is split at its last dot, so System.Environment.NewLine gives the type
                // System.Environment and the property NewLine. A name with no dot makes
                // LastIndexOf return -1 and Substring throw, which the catch records and turns
                // into null.
                var className = function.Substring(0, function.LastIndexOf(".", StringComparison.Ordinal));
                var propName = function.Substring(function.LastIndexOf(".", StringComparison.Ordinal) + 1);
                var propInfo = Type.GetType(className)?.GetProperty(propName);
                return propInfo?.GetValue(null);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }

            return null;
        }

        /// <summary>
        /// Unlike GetVariable, the key is used as given, without upper-casing and without the
        /// reflection fallback.
        /// </summary>
        protected object GetVarOrTable(IScriptExecutionObject executionObject, string key)
        {
            if (!executionObject.ResultList.TryGetValue(key, out var value))
                value = Data.GetVarOrTable(key);

            return value;
        }

        protected object GetParamValue(IRec rec, string param)
        {
            // A parameter in square brackets names a field of rec, read with GetValueIC; any other
            // text is returned unchanged as a literal. A bracketed name with no rec gives null.
            if (param.StartsWith("["))
            {
                var value = param.Between("[", "]");

                if (rec == null) return null;
                return rec.GetValueIC(value);
            }

            return param;
        }

        protected string[] SplitFieldName(string fieldname)
        {
            // The null-conditional passes a null from Between through as a null result instead of
            // throwing.
            var v = fieldname.Between("[", "]");
            // ReSharper disable once StringLiteralTypo
            return v?.Split('.');
        }

        /// <summary>
        /// parameters[0] is the target object or a variable naming it, parameters[1] is the method
        /// name, and the rest are arguments, with a null argument matched as object. Fewer than two
        /// entries make GetRange throw. When no matching public instance method exists, the result
        /// is null, the same as a method that returns null.
        /// </summary>
        protected object FunctionOf(IScriptExecutionObject executionObject, object[] parameters)
        {
            var callingObject = GetVariable(executionObject, parameters[0].ToString()) ?? parameters[0];
            var function = parameters[1].ToString().Trim();
            var myparameters = parameters.ToList().GetRange(2, parameters.Length - 2)
                .ToArray();
            var types = new List<Type>();
            parameters.ToList().GetRange(2, parameters.Length - 2).ForEach(x => types.Add(x?.GetType() ?? typeof(object)));

            var func = callingObject.GetType().GetMethod(function,
                BindingFlags.Instance | BindingFlags.Public,
                null,
                CallingConventions.Any,
                types.ToArray(),
                null);

            if (func == null) return null;
            var funcResult = func.Invoke(callingObject, myparameters);
            return funcResult;
        }
    }
}
