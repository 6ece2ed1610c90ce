using System;
using BraneRa;
using PDF.Parser.Interfaces;
using ScriptEngine;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// führt die Dokumentfunktion eines Formularfeldes aus: das Feld (oder der übergebene Datensatz) ist der Aufrufer
    /// des Skripts; ein Fehler im Skript wird mit Feld und Ereignis gemeldet und hält das Formular nicht an
    /// </summary>
    public class ControlFunctionHandler
    {
        private readonly IParserControl control;

        public ControlFunctionHandler(IParserControl control)
        {
            this.control = control;
        }

        public bool ExecuteScriptFunction(ScriptExecuter se, string function, INJECTIONTYPE itype)
        {
            return ExecuteScriptFunction(se, function, null, itype);
        }

        /// <summary>
        /// When the executer or the function name is missing, nothing runs and false is returned.
        /// </summary>
        public bool ExecuteScriptFunction(ScriptExecuter se, string function, object caller, INJECTIONTYPE itype)
        {
            if (se == null || string.IsNullOrEmpty(function))
            {
                return false;
            }
            try
            {
                return se.Execute(function, caller ?? control, null);
            }
            catch (Exception ex)
            {
                // The script error is reported with the field name and injection type. The
                // original exception is kept as the inner exception, and the result is false.
                SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Feld " + control.Name + " (" + itype + "): " + ex.Message, ex),
                    DalnoNor.MessageStatus.Exception);
                return false;
            }
        }
    }
}
