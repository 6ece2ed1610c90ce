/*
 * Provides arithmetic and number formatting for scripts. ADD, SUBTRACT, MULTIPLY, DIVIDE and MEAN
 * fold all arguments from left to right through GetDoubleResult and PerformDoubleOperation. DOUBLE
 * formats one value with a fixed number of decimals. An unknown name returns false without
 * reaching the base handler.
 */
using System;
using System.Collections.Generic;
using BraneRa;
using LorleVel;

namespace ScriptEngine.FunctionHandlers
{
    public class DoubleFunctionHandler : BaseFunctionHandler
    {
        public DoubleFunctionHandler(IScriptData data) : base(data)
        {
        }

        private enum OpTyp
        {
            Add, Subtract, Divide, Mulitply, Mean
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            switch (function.ToUpper())
            {
                case "MULTIPLY":
                    result = GetDoubleResult(OpTyp.Mulitply, parameter);
                    break;
                case "ADD":
                    result = GetDoubleResult(OpTyp.Add, parameter);
                    break;
                case "SUBTRACT":
                    result = GetDoubleResult(OpTyp.Subtract, parameter);
                    break;
                case "DIVIDE":
                    result = GetDoubleResult(OpTyp.Divide, parameter);
                    break;
                #region Special Functions
                case "DOUBLE":
                    // The optional second argument sets the number of decimals and defaults to 2.
                    result = GetDouble(parameter[0], parameter.Length > 1 ? Convert.ToInt32(parameter[1].ToString()) : 2);
                    break;
                case "MEAN":
                    result = GetDoubleResult(OpTyp.Mean, parameter);
                    break;
                default:
                    return false;
            }
            return true;
            #endregion
        }

        private double? GetDoubleResult(OpTyp optyp, object[] values)
        {
            try
            {
                if (values == null || values.Length == 0)
                    return null;
                double result = Convert.ToDouble(values[0]);
                for (int i = 1; i < values.Length; i++)
                {
                    double num = Convert.ToDouble(values[i]);
                    result = PerformDoubleOperation(optyp, result, num);
                }
                // MEAN sums the values in the loop and divides once by the count, so MEAN(2, 4, 9)
                // gives 15 / 3 = 5.
                if (optyp == OpTyp.Mean)
                {
                    result /= values.Length;
                }
                return result;
            }
            catch (Exception e)
            {
                ErrorCollector.Instance.Add(e, DalnoNor.MessageStatus.Error, null);
                return null;
            }
        }

        private double PerformDoubleOperation(OpTyp optyp, double num1, double num2)
        {
            switch (optyp)
            {
                case OpTyp.Add:
                    return num1 + num2;
                case OpTyp.Subtract:
                    return num1 - num2;
                case OpTyp.Mulitply:
                    return num1 * num2;
                case OpTyp.Divide:
                    return num1 / num2;
                case OpTyp.Mean:
                    return num1 + num2;
                default:
                    break;
            }
            return 0.0;
        }

        private object GetDouble(object unformatedDouble, int digits)
        {
            if (unformatedDouble == null)
                return null;
            if (unformatedDouble is List<LorleVel.DataItem>)
            {
                try
                {
                    List<LorleVel.DataItem> formatedList = (List<LorleVel.DataItem>)unformatedDouble;
                    foreach (LorleVel.DataItem item in formatedList)
                    {
                        item.Text = GetDouble(item.Text, digits).ToString();
                    }
                    return formatedList;
                }
                catch (Exception)
                {
                    return unformatedDouble;
                }
            }
            else
            {
                string inputString = unformatedDouble.ToString();
                try
                {
                    string clearings = "";
                    for (int i = 0; i < digits; i++)
                    {
                        clearings += "0";
                    }

                    return inputString.ToDouble().Value.ToString("0." + clearings, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return inputString;
                }
            }
        }
    }
}
