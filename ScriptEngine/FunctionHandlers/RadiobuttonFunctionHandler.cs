/*
 * Answers radio-button queries by building small scripts in the engine's own language, running
 * them with ExecuteTemp and reading back the variable the script assigned. RBTFILL checks whether
 * a value is among a set of options. RADIOBUTTON and RBTWRITEBACK compare a document field with a
 * value, and do so only when the document type is PDF.
 */
using System;

namespace ScriptEngine.FunctionHandlers
{
    public class RadiobuttonFunctionHandler : BaseFunctionHandler
    {
        public RadiobuttonFunctionHandler(IScriptData data) : base(data)
        {
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            switch (function.ToUpper())
            {
                case "RADIOBUTTON":
                    // RADIOBUTTON needs exactly two arguments; any other count still returns true,
                    // with a null result.
                    if (parameter.Length == 2)
                        result = RadioWritebackFunction(executionObject, caller, parameter);
                    break;
                case "RBTFILL":
                    result = RadioFillFunction(executionObject, caller, parameter);
                    break;
                case "RBTWRITEBACK":
                    result = RBTWritebackFunction(executionObject, caller, parameter);
                    break;
                default:
                    return base.Execute(executionObject, function, caller, parameter, out result);
            }
            return true;
        }

        /// <summary>
        /// Nests one IF per option, so Fill becomes FALSE if parameter[0] equals any later argument
        /// and TRUE otherwise. RBTFILL(A, B, A) builds two IFs; the second one matches, so the
        /// result is FALSE. With a single argument no IF is built and the result is TRUE.
        /// </summary>
        private object RadioFillFunction(IScriptExecutionObject executionObject, object caller, object[] parameter)
        {
            object result;
            string buildScript = "";
            int i = 1;
            for (; i < parameter.Length; i++)
            {
                buildScript += "IF(EQUALS( \"" + parameter[0]?.ToString() + "\", \"" + parameter[i]?.ToString() + "\") ) { Fill = \"FALSE\"; } ELSE() { ";
            }
            buildScript += "Fill = \"TRUE\"; ";
            // Closes the i - 1 ELSE blocks opened in the loop above.
            for (int j = 1; j < i; j++)
            {
                buildScript += "} ";
            }
            // The script assigns Fill, and the value is read back under the key FILL.
            executionObject.ExecuteTemp(buildScript, caller).TryGetValue("FILL", out result);
            return result;
        }

        /// <summary>
        /// For a PDF, Writeback is true when the field equals parameter[1]; for any other document
        /// type it is FALSE.
        /// </summary>
        private object RBTWritebackFunction(IScriptExecutionObject executionObject, object caller, object[] parameter)
        {
            object result;
            string script = "IF(EQUALS(GETDOCTYPE(), \"PDF\")) { Writeback = EQUALS(DOCUMENTFIELD('" + parameter[0]?.ToString() + "') , \"" + parameter[1]?.ToString() + "\"); } ELSE() { Writeback = 'FALSE'; }";
            executionObject.ExecuteTemp(script, caller).TryGetValue("WRITEBACK", out result);
            return result;
        }

        /// <summary>
        /// The reverse of RBTWritebackFunction: for a PDF, Writeback is true when the field differs
        /// from parameter[1], and for any other document type it is TRUE.
        /// </summary>
        private object RadioWritebackFunction(IScriptExecutionObject executionObject, object caller, object[] parameter)
        {
            object result;
            string script = "IF(EQUALS(GETDOCTYPE(), \"PDF\")) { Writeback = NOTEQUALS(DOCUMENTFIELD('" + parameter[0]?.ToString() + "') , \"" + parameter[1]?.ToString() + "\"); } ELSE() { Writeback = 'TRUE'; }";
            executionObject.ExecuteTemp(script, caller).TryGetValue("WRITEBACK", out result);
            return result;
        }
    }
}
