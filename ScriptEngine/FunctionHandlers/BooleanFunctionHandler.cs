/*
 * Evaluates the script engine's boolean, comparison, null-test and bitwise functions, chosen by
 * name without regard to case. Execute switches on the upper-cased name, reads its arguments from
 * the parameter array and writes the value to result. The private helpers fold AND, OR, BINAND and
 * BINOR over every argument. The return value says whether the call was handled here: unknown
 * names and a few malformed calls give false. Most conversion failures instead become a false or
 * zero result.
 */
using System;
using System.Linq;
using LorleVel;

namespace ScriptEngine.FunctionHandlers
{
    public class BooleanFunctionHandler : BaseFunctionHandler
    {
        public BooleanFunctionHandler(IScriptData data) : base(data)
        {
        }

        /// <summary>
        /// Result is set to null first, so a false return never carries a value. Cases that index
        /// parameter[0] or parameter[1] without a check expect the array to have that many entries.
        /// </summary>
        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller,
            object[] parameter, out object result)
        {
            result = null;

            switch (function.ToUpper())
            {
                case "TRUE":
                    result = true;
                    return true;

                case "NOT":
                    // A non-bool argument makes the cast throw, and the call then counts as
                    // unhandled rather than yielding false.
                    try
                    {
                        result = !(bool)parameter[0];
                    }
                    catch
                    {
                        return false;
                    }
                    return true;

                case "FALSE":
                    result = false;
                    return true;

                case "AND":
                    result = And(parameter);
                    return true;

                case "OR":
                    result = Or(parameter);
                    return true;

                case "BINAND":
                    result = BinAnd(parameter);
                    return true;

                case "BINOR":
                    result = BinOr(parameter);
                    return true;

                // Comparison is by string form, so EQUALS(1, "1") is true and a null argument
                // equals an empty string.
                case "EQUALS":
                    result = IsEqual(parameter[0], parameter[1]);
                    return true;

                case "NOTEQUALS":
                    result = !IsEqual(parameter[0], parameter[1]);
                    return true;

                case "EQUALSNOTNULL":
                    // Unlike EQUALS, null on either side gives false: null and "" compare equal
                    // there but not here.
                    result = (parameter[0] != null && parameter[1] != null && IsEqual(parameter[0], parameter[1]));
                    return true;

                case "SMALLER":
                    try
                    {
                        result = Convert.ToDouble(parameter[0]) < Convert.ToDouble(parameter[1]);
                    }
                    catch
                    {
                        result = false;
                    }
                    return true;

                case "SMALLEREQUALS":
                    try
                    {
                        result = Convert.ToDouble(parameter[0]) <= Convert.ToDouble(parameter[1]);
                    }
                    catch
                    {
                        result = false;
                    }
                    return true;

                case "GREATEREQUALS":
                    try
                    {
                        result = Convert.ToDouble(parameter[0]) >= Convert.ToDouble(parameter[1]);
                    }
                    catch
                    {
                        result = false;
                    }
                    return true;

                case "BIGGER":
                // BIGGER and GREATER run the same test.
                case "GREATER":
                    try
                    {
                        result = Convert.ToDouble(parameter[0]) > Convert.ToDouble(parameter[1]);
                    }
                    catch
                    {
                        result = false;
                    }

                    return true;

                case "NOTZERO":
                    // Math.Abs makes negative numbers count as non-zero, while null converts to 0
                    // and gives false.
                    result = Math.Abs(Convert.ToDouble(parameter[0])) > 0.0;
                    return true;

                case "NOTNULL":
                    // DBNull.Value counts as null here and in ISNULL, so database nulls and
                    // missing values test alike.
                    result = (parameter[0] != null && parameter[0] != DBNull.Value);
                    return true;

                case "ISNULL":
                    result = parameter[0] == null || parameter[0] == DBNull.Value;
                    return true;

                case "LIKE":
                    // A missing or null pattern makes the call unhandled, while a null subject is
                    // matched as an empty string.
                    if (parameter.Length < 2 || parameter[1] == null) return false;
                    result = (parameter[0]?.ToString() ?? "").Like(parameter[1].ToString());
                    return true;

                case "STARTSWITH":
                    if (parameter.Length < 2 || parameter[1] == null) return false;
                    // string.StartsWith(string) compares using the current culture.
                    result = (parameter[0]?.ToString() ?? "").StartsWith(parameter[1].ToString());
                    return true;


                case "COALESCE":
                    // Yields the first argument that is neither null nor DBNull. If none
                    // qualifies, result keeps the last argument examined, and an empty or null
                    // list leaves it null.
                    if (parameter == null) return true;

                    foreach (var para in parameter)
                    {
                        result = para;
                        if (result != null && result != DBNull.Value)
                            return true;
                    }

                    return true;

                    // ReSharper disable once StringLiteralTypo
                case "STRCOALESCE":
                    // Works like COALESCE but also skips values whose string form is empty, so
                    // ("", "x") gives "x".
                    if (parameter == null) return true;

                    foreach (var para in parameter)
                    {
                        result = para;
                        if (result != null && result != DBNull.Value && !string.IsNullOrEmpty(result.ToString()))
                            return true;
                    }
                    return true;

                // ReSharper disable once StringLiteralTypo
                case "STRCONTAINS":
                    // Fewer than two arguments or a null search text give false. A null first
                    // argument makes the ?. chain produce null instead of false.
                    if (parameter == null || parameter.Length < 2)
                    {
                        result = false;
                        return true;
                    }

                    result = parameter[1] == null ? (object)false : parameter[0]?.ToString().Contains(parameter[1].ToString());
                    return true;

                case "IF":
                    // A bool argument is returned as is, true or false. Any other argument that
                    // Convert.ToBoolean accepts as true is returned unconverted, so IF(1) yields 1
                    // and IF(0) yields false.
                    if (parameter[0] is bool || Convert.ToBoolean(parameter[0]))
                    {
                        result = parameter[0];
                    }
                    else
                        result = false;
                    return true;

                case "WHILE":
                    // WHILE passes its first argument through untouched.
                    result = parameter[0];
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Ors together every argument that Convert.ToInt32 accepts and skips the rest, with null
        /// converting to 0. Example: (1, 4, "x") gives 5.
        /// </summary>
        private int BinOr(object[] parameter)
        {
            var result = 0;

            foreach (var para in parameter)
            {
                try
                {
                    // ReSharper disable once UseIndexedProperty
                    var temp = Convert.ToInt32(para);
                    result |= temp;
                }
                catch
                {
                    // ignored
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from the first argument, then ands in every argument, the first included, which
        /// leaves its value unchanged: (6, 3) gives 6 &amp; 6 &amp; 3 = 2. An empty list or an
        /// unconvertible first argument leaves the start at 0, so the result is 0.
        /// </summary>
        private object BinAnd(object[] parameter)
        {
            var result = 0;
            try
            {
                result = Convert.ToInt32(parameter[0]);
            }
            catch
            {
                // ignored
            }

            foreach (var para in parameter)
            {
                try
                {
                    var temp = Convert.ToInt32(para);
                    result &= temp;
                }
                catch
                {
                    // ignored
                }
            }

            return result;
        }

        /// <summary>
        /// True when any convertible argument is true. Unconvertible ones such as "yes" are
        /// skipped, and an empty list gives false.
        /// </summary>
        private bool Or(object[] parameter)
        {
            var result = false;

            foreach (var para in parameter)
            {
                try
                {
                    var temp = Convert.ToBoolean(para);
                    result |= temp;
                }
                catch
                {
                    // ignored
                }
            }

            return result;
        }

        /// <summary>
        /// Seeded from the first argument, then and-ed with each convertible argument. So (true,
        /// "x") gives true because "x" is skipped, (1, 0) gives false, and an empty list gives
        /// false.
        /// </summary>
        private bool And(object[] parameter)
        {
            var result = false;
            try
            {
                result = Convert.ToBoolean(parameter[0]);
            }
            catch
            {
                // ignored
            }

            foreach (var para in parameter)
            {
                try
                {
                    var temp = Convert.ToBoolean(para);
                    result &= temp;
                }
                catch
                {
                    // ignored
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the ToString forms ordinally, reading null as an empty string.
        /// </summary>
        private static bool IsEqual(object a, object b)
        {
            var aStr = a == null ? "" : a.ToString();
            var bStr = b == null ? "" : b.ToString();

            return string.Equals(aStr, bStr);
        }
    }
}
