/*
 * Implements text functions for scripts. STRINGTOSIZE is tried first, and LIST, CONCATINATE,
 * CONCATTABS, REMOVESPACES, COUNT and TRIM need at least one argument. A missing argument, a wrong
 * type or any other exception leads to base.Execute, just as an unknown name does.
 */
using System;
using System.Collections.Generic;
using ScriptEngine.FunctionHandlers;

namespace ScriptEngine.FunctionHandlers
{
    public class StringFunctionHandler : BaseFunctionHandler
    {
        public StringFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            try
            {
                switch (function.ToUpper())
                {
                    #region String
                    case "STRINGTOSIZE":
                        result = StringToSize(parameter);
                        return true;
                    default:

                        if (parameter.Length != 0)
                            switch (function.ToUpper())
                            {
                                #region String

                                case "LIST":
                                    result = GetList(parameter);
                                    return true;

                                case "CONCATINATE":
                                    result = Concatinate(parameter);
                                    return true;
                                case "CONCATTABS":
                                    result = ConcatTabs(parameter);
                                    return true;
                                case "REMOVESPACES":
                                    result = RemoveSpaces(parameter);
                                    return true;
                                case "COUNT":
                                    result = GetCount(parameter);
                                    return true;
                                case "TRIM":
                                    result = parameter[0]?.ToString().Trim();
                                    return true;
                                    #endregion

                            }

                        break;
                        #endregion
                }
            }
            catch (Exception)
            {
            }
            return base.Execute(executionObject, function, caller, parameter, out result);
        }

        /// <summary>
        /// Pads with spaces on the right, then cuts to exactly parameter[1] characters: (abc, 5)
        /// gives abc followed by two spaces, and (abcdef, 3) gives abc. Null text gives null. A
        /// negative size throws, and the call falls through to the base handler.
        /// </summary>
        private string StringToSize(object[] parameter)
        {
            if(parameter[0] == null)
                return null;
            string s = parameter[0].ToString();
            int size = Convert.ToInt32(parameter[1]);
            s = s.PadRight(size);
            s = s.Substring(0, size);
            return s;
        }

        /// <summary>
        /// With two or more arguments, each argument becomes one line. With a single argument, that
        /// argument is enumerated instead, so a single string is split into characters: LIST(abc)
        /// gives a, b and c, each followed by a newline. A single argument that is not enumerable
        /// throws and ends in base.Execute.
        /// </summary>
        private string GetList(object[] parameter)
        {
            string result = "";
            foreach (object listing in (parameter.Length > 1) ? parameter : parameter[0] as System.Collections.IEnumerable)
            {
                result += listing + "\n";
            }
            return result;
        }

        /// <summary>
        /// Counts the same items GetList would list: COUNT(x, y) is 2, and COUNT(abc) with one
        /// string argument is 3, its character count.
        /// </summary>
        private int GetCount(object[] parameter)
        {
            int result = 0;
            foreach (object listing in (parameter.Length > 1) ? parameter : parameter[0] as System.Collections.IEnumerable)
            {
                result++;
            }
            return result;
        }

        /// <summary>
        /// Null arguments add nothing, so (a, null, b) gives ab.
        /// </summary>
        private string Concatinate(object[] parameters)
        {
            string result = "";
            for (int i = 0; i < parameters.Length; i++)
            {
                result += parameters[i]?.ToString();
            }
            return result;
        }

        private string RemoveSpaces(object[] parameters)
        {
            // Only plain spaces are removed; tabs and newlines remain. An argument that is not a
            // string fails the cast.
            return ((string)parameters[0]).Replace(" ", "");
        }

        /// <summary>
        /// Picks items the same way GetList does and ends each one with a tab, including the last.
        /// </summary>
        private string ConcatTabs(object[] parameter)
        {
            string result = "";
            foreach (object listing in (parameter.Length > 1) ? parameter : parameter[0] as System.Collections.IEnumerable)
            {
                result += listing + "\t";
            }
            return result;
        }
    }
}
