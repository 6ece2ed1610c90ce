/*
 * Implements the conversion functions ASBOOL, ASDATETIME and the numeric and string casts with
 * System.Convert, along with the NULL and DBNULL constants. An unknown name returns false without
 * asking the base handler. So does any conversion that throws, including one called with no
 * argument, which leaves the result null so the caller can try the next handler.
 */
using System;

namespace ScriptEngine.FunctionHandlers
{
    public class ConvertFunctionHandler : BaseFunctionHandler
    {
        public ConvertFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            try
            {
                switch (function.ToUpper())
                {
                    #region Convert
                    case "ASBOOL":
                        // ASBOOL has its own catch, so a value it cannot convert still counts as
                        // handled and returns true with a null result.
                        try
                        {
                            // Upper-casing makes the J, JA, N and NEIN tokens case-insensitive.
                            // Anything else goes to Convert.ToBoolean, which accepts True or False
                            // text and numbers, where nonzero means true.
                            string text = parameter[0]?.ToString().ToUpper();
                            if ("J".Equals(text) || "JA".Equals(text))
                            {
                                result = true;
                                break;
                            }
                            if ("N".Equals(text) || "NEIN".Equals(text))
                            {
                                result = false;
                                break;
                            }
                            result = Convert.ToBoolean(parameter[0]);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "ASDATETIME":
                        result = Convert.ToDateTime(parameter[0]);
                        break;
                    case "ASDOUBLE":
                        result = Convert.ToDouble(parameter[0]);
                        break;
                    case "ASSTRING":
                        result = Convert.ToString(parameter[0]);
                        break;
                    case "ASINT":
                        // Convert.ToInt32 rounds a double to the nearest even integer on a tie, so
                        // 2.5 becomes 2 and 3.5 becomes 4. Text such as 2.5 throws instead, and
                        // the function then counts as unhandled.
                        result = Convert.ToInt32(parameter[0]);
                        break;
                    case "ASSHORT":
                        result = Convert.ToInt16(parameter[0]);
                        break;
                    case "ASFLOAT":
                        result = Convert.ToSingle(parameter[0]);
                        break;
                    #endregion

                    #region NULL
                    case "NULL":
                        result = null;
                        break;
                    case "DBNULL":
                        // DBNULL yields DBNull.Value, an object distinct from the plain null that
                        // NULL returns.
                        result = DBNull.Value;
                        break;
                    #endregion
                    default:
                        return false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
