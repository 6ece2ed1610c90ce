/*
 * Asked after all other handlers in FunctionHolder, this handler runs functions whose names start
 * with SYSTEM or C# through SystemFunctionExecuter. Any other name of the form Class.Method is
 * resolved by reflection in the ScriptEngine.FunctionHandlers namespace. The method is invoked
 * only for class TEST with two arguments, each converted to double. Every other name, and any
 * exception, which is logged, returns false.
 */
using System;
using System.Collections.Generic;
using BraneRa;

namespace ScriptEngine.FunctionHandlers
{
    public class SystemFunctionHandler : BaseFunctionHandler
    {
        public SystemFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            try
            {
                if (function.ToUpper().Trim().StartsWith("SYSTEM"))
                {
                    SystemFunctionExecuter exec = new SystemFunctionExecuter(function, parameter);
                    result = exec.Execute();
                    return true;
                }
                if (function.ToUpper().Trim().StartsWith("C#"))
                {
                    // Remove(0, 3) strips C# plus one more character, so C#.Max passes Max on. The
                    // removal counts from the untrimmed name, while the prefix test above uses the
                    // trimmed one.
                    SystemFunctionExecuter exec = new SystemFunctionExecuter(function.Remove(0, 3), parameter);
                    result = exec.Execute();
                    return true;
                }

                string className = "";
                // Everything before the last dot is the class name, so Test.TestMethod gives Test.
                // A name with no dot, or with only a leading dot, leaves the class name empty.
                if (function.LastIndexOf(".", StringComparison.Ordinal) > 0)
                    className = function.Substring(0, function.LastIndexOf(".", StringComparison.Ordinal));

                #region Time

                Type type;
                object objectOfInvocation;
                if (!string.IsNullOrEmpty(className))
                {
                    string fullClassName = "ScriptEngine.FunctionHandlers." + className;
                    // Type.GetType without an assembly name searches only the calling assembly and
                    // the core library, and it matches case-sensitively. So test.TestMethod finds
                    // no type and returns false.
                    type = Type.GetType(fullClassName);
                    if (type == null)
                        return false;
                    // The class needs a public parameterless constructor, and a new instance is
                    // created for every call.
                    System.Reflection.ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
                    if (constructor == null)
                        return false;
                    objectOfInvocation = constructor.Invoke(new object[0]);
                    if (objectOfInvocation == null)
                        return false;
                }
                else
                {
                    type = GetType();
                    objectOfInvocation = this;
                }

                var methodName = function.Substring(function.LastIndexOf(".", StringComparison.Ordinal) + 1);
                var method = type.GetMethod(methodName);
                if (method == null)
                    return false;
                // The thread's culture is switched to invariant before the arguments are
                // converted, and it stays that way afterwards. Text such as 2.5 therefore parses
                // with a dot as the decimal separator.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                if (className.ToUpper().Trim().Equals("TEST")
                    && parameter.Length == 2)
                {
                    if (parameter.Length == 2)
                    {
                        // Test.TestMethod with (2, 3) returns 6.0.
                        result = method.Invoke(objectOfInvocation, new object[] { Convert.ToDouble(parameter[0]), Convert.ToDouble(parameter[1]) });
                    }
                    return true;
                }
                #endregion
            }
            catch (Exception e)
            {
                ErrorCollector.Instance.Add(e, DalnoNor.MessageStatus.Error, null);
            }
            return false;
        }
    }
}
