/*
 * Supplies the current date and year and formats dates as text for scripts. TODAY and THISYEAR
 * take no arguments. DATE, TIME and DATETIME are checked only when at least one argument is given,
 * and they pass it to GetDateTime. Any other name, a missing argument or an exception ends in
 * base.Execute, which then sets the result.
 */
using System;
using System.Collections.Generic;

namespace ScriptEngine.FunctionHandlers
{
    public class DateFunctionHandler : BaseFunctionHandler
    {
        public DateFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            try
            {
                switch (function.ToUpper())
                {
                    #region Time
                    case "TODAY":
                        result = GetToday();
                        return true;
                    case "THISYEAR":
                        // THISYEAR returns the year as an int, not as a DateTime.
                        result = DateTime.Today.Year;
                        return true;
                    #endregion
                    default:

                        if (parameter.Length != 0)
                            switch (function.ToUpper())
                            {
                                #region DateTime
                                case "DATE":
                                    result = GetDateTime(parameter[0], "DATE");
                                    return true;
                                case "TIME":
                                    result = GetDateTime(parameter[0], "TIME");
                                    return true;

                                case "DATETIME":
                                    result = GetDateTime(parameter[0], "DATETIME");
                                    return true;
                                    #endregion
                            }

                        break;
                }
            }
            catch (Exception)
            {
            }
            return base.Execute(executionObject, function, caller, parameter, out result);
        }

        /// <summary>
        /// For a list of DataItem, formats each item's Text in place by recursion and returns the
        /// same list. If an item throws, for instance a DATETIME result of null whose ToString
        /// fails, the list is returned with the items already changed kept as changed. For other
        /// input, a non-empty string is parsed with DateTime.Parse under the current culture and a
        /// DateTime is used as it is. Text that cannot be parsed comes back unchanged.
        /// </summary>
        private object GetDateTime(object unformatedDate, string format)
        {
            if (unformatedDate is List<LorleVel.DataItem>)
            {
                try
                {
                    List<LorleVel.DataItem> formatedList = (List<LorleVel.DataItem>)unformatedDate;
                    foreach (LorleVel.DataItem item in formatedList)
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
                // Any other input type, such as a number, leaves formatedDate null. DATE and TIME
                // then yield an empty string, and DATETIME yields null.
                if (unformatedDate is DateTime)
                {
                    formatedDate = (DateTime?)unformatedDate;
                }
                try
                {
                    if (format.Equals("DATE"))
                    {
                        // In this custom format the slash stands for the current culture's date
                        // separator, and day and month always have two digits.
                        return string.Format("{0:dd/MM/yyyy}", formatedDate);
                    }
                    if (format.Equals("TIME"))
                    {
                        // HH gives 24-hour time, so 2:05 pm becomes 14:05.
                        return string.Format("{0:HH:mm}", formatedDate);
                    }
                    // DATETIME returns the DateTime value itself, not text.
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
