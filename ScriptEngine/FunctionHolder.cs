/*
 * Routes every script function call through a chain of handlers and returns the result of the
 * first one that reports success. Execute first removes single quotes from string arguments and
 * turns backslash-escaped double quotes into plain ones. It then asks the handlers in registration
 * order and, last of all, the SystemFunctionHandler. If none of them answers, it returns null.
 */
using System;
using System.Collections.Generic;
using ScriptEngine.FunctionHandlers;

namespace ScriptEngine
{
    public class FunctionHolder : IScriptFunctionHolder
    {
        private readonly SystemFunctionHandler sysHandler;
        private readonly List<IScriptFunctionHandler> handlers = new List<IScriptFunctionHandler>();

        public FunctionHolder(IScriptData data)
        {
            // The data object receives the list before the built-in handlers are added, so any
            // handler it puts there is asked first.
            if (data != null)
                data.AddFunctionHandler(handlers);
            handlers.Add(new ConvertFunctionHandler(data));
            handlers.Add(new StringFunctionHandler(data));
            handlers.Add(new DateFunctionHandler(data));
            handlers.Add(new BooleanFunctionHandler(data));
            handlers.Add(new DoubleFunctionHandler(data));
            handlers.Add(new ComboboxFunctionHandler(data));
            handlers.Add(new RadiobuttonFunctionHandler(data));
            // The system handler is kept outside the list so that it is asked after everything in
            // it, including handlers added later with AddHandler.
            sysHandler = new SystemFunctionHandler(data);
        }

        #region IScriptFunctionHolder Members

        /// <summary>
        /// Starts the function. Giving the function back the executionobject to the original execution because of "Loops"
        /// </summary>
        public object Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter)
        {
            // With no arguments, the function name itself is cleaned instead.
            if (parameter.Length == 0)
            {
                function = (string)PrepareStaticParams(new object[] { function })[0];
            }
            else
                parameter = PrepareStaticParams(parameter);
            object result;
            foreach (IScriptFunctionHandler h in handlers)
            {
                if (h.Execute(executionObject, function, caller, parameter, out result))
                {
                    return result;
                }
            }
            if (sysHandler.Execute(executionObject, function, caller, parameter, out result))
            {
                return result;
            }
            return null;
        }

        public void AddHandler(IScriptFunctionHandler handler)
        {
            handlers.Add(handler);
        }

        /// <summary>
        /// Returns the first listed handler that is of type T. The system handler is never
        /// returned, and a miss gives null.
        /// </summary>
        public IScriptFunctionHandler GetFunctionHandler<T>()
        {
            foreach (IScriptFunctionHandler h in handlers)
            {
                if (h is T)
                    return h;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Changes the given array in place and returns it. Every string loses all its single
        /// quotes, so 'abc' becomes abc, even inside SQL or script text, and each backslash-quote
        /// pair becomes a plain double quote. Entries that are not strings are left as they are.
        /// </summary>
        private object[] PrepareStaticParams(object[] parameter)
        {
            for (int i = 0; i < parameter.Length; i++)
            {
                try
                {
                    if(!(parameter[i] is string))
                        continue;
                    parameter[i] = ((string)parameter[i]).Replace("'", "");
                    parameter[i] = ((string)parameter[i]).Replace("\\\"", "\"");
                }
                catch (Exception e)
                {
                    BraneRa.ErrorCollector.Instance.Add(e, BraneRa.DalnoNor.MessageStatus.Error, null);
                }
            }
            return parameter;
        }
    }
}
