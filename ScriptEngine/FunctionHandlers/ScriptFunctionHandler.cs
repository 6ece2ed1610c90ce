/*
 * Gives scripts access to page state, settings, new ids, variables and date formatting. Names that
 * need no arguments are matched first. SETTINGS, DATE, TIME, YEAR, DATETIME and VARIABLE are
 * matched only when arguments are present. Anything unmatched, and any case that throws, falls
 * through to base.Execute, which then decides the result.
 */
using System;
using System.Collections.Generic;
using LorleVel;

namespace ScriptEngine.FunctionHandlers
{
    public class ScriptFunctionHandler : BaseFunctionHandler
    {
        public ScriptFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            try
            {
                switch (function.ToUpper())
                {
                    #region Script function
                    case "TODAY":
                        result = GetToday();
                        return true;
                    case "DEFAULTID":
                        result = Data.GetNewId();
                        return true;
                    case "CURRENTPAGE":
                        // CURRENTPAGE and MAXPAGE return the variables CURRENTPAGE and INITMAXPAGE
                        // as text. If GetVariable returns null, ToString throws and the call falls
                        // through to base.Execute.
                        result = CurrentPage(executionObject);
                        return true;
                    case "MAXPAGE":
                        result = MaxPage(executionObject);
                        return true;
                    case "FUNCTIONOF":
                        result = FunctionOf(executionObject, parameter);
                        return true;
                    default:
                        if (parameter.Length != 0)
                            switch (function.ToUpper())
                            {
                                #region Settings
                                case "SETTINGS":
                                    // Setting keys are upper-cased, so the case of the key a
                                    // script passes does not matter.
                                    result = Data.GetSettings(parameter[0]?.ToString().ToUpper());
                                    return true;
                                #endregion

                                #region DateTime
                                case "DATE":
                                    result = GetDateTime(parameter[0], "DATE");
                                    return true;
                                case "TIME":
                                    result = GetDateTime(parameter[0], "TIME");
                                    return true;
                                case "YEAR":
                                    result = GetDateTime(parameter[0], "YEAR");
                                    return true;
                                case "DATETIME":
                                    result = GetDateTime(parameter[0], "DATETIME");
                                    return true;
                                #endregion

                                #region Variable
                                case "VARIABLE":
                                    // Variable names are trimmed. A null name throws and ends in
                                    // base.Execute.
                                    result = GetVariable(executionObject, parameter[0].ToString().Trim());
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

        private string CurrentPage(IScriptExecutionObject executionObject)
        {
            return GetVariable(executionObject, "CURRENTPAGE").ToString();
        }

        private string MaxPage(IScriptExecutionObject executionObject)
        {
            return GetVariable(executionObject, "INITMAXPAGE").ToString();
        }

        /// <summary>
        /// Works like the date formatting in DateFunctionHandler. Lists of DataItem are rewritten
        /// in place, strings are parsed with DateTime.Parse under the current culture, DateTime
        /// values are used directly, and text that cannot be parsed is returned as it is. It adds
        /// YEAR, which gives four digits. DATE uses d/M/yyyy, so day and month have no leading
        /// zero, and the slash is the culture's date separator.
        /// </summary>
        private object GetDateTime(object unformatedDate, string format)
        {
            if (unformatedDate is List<LorleVel.DataItem>)
            {
                try
                {
                    List<LorleVel.DataItem> formatedList = (List<LorleVel.DataItem>)unformatedDate;
                    foreach (DataItem item in formatedList)
                    {
                        item.Text = GetDateTime(item.Text, format).ToString();
                    }
                    return formatedList;
                }
                catch (Exception)
                {
                    return unformatedDate;
                }
            }
            else
            {
                DateTime? formatedDate = null;
                string inputString = unformatedDate as string;
                if (!String.IsNullOrEmpty(inputString))
                {
                    try
                    {
                        formatedDate = DateTime.Parse(inputString);
                    }
                    catch (FormatException)
                    {
                        return unformatedDate;
                    }
                }
                // Input that is neither a string nor a DateTime leaves formatedDate null. DATE,
                // TIME and YEAR then give an empty string, and DATETIME gives null.
                if (unformatedDate is DateTime)
                {
                    formatedDate = (DateTime?)unformatedDate;
                }
                try
                {
                    if (format.Equals("DATE"))
                    {
                        return string.Format("{0:d/M/yyyy}", formatedDate);
                    }
                    if (format.Equals("TIME"))
                    {
                        return string.Format("{0:HH:mm}", formatedDate);
                    }
                    if (format.Equals("YEAR"))
                    {
                        return string.Format("{0:yyyy}", formatedDate);
                    }
                    return formatedDate;
                }
                catch (FormatException)
                {
                    return unformatedDate;
                }
            }
        }

        private object GetToday()
        {
                return DateTime.Today;
        }
    }
}
