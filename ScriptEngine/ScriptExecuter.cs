/*
 * Runs scripts, building a fresh ScriptExecutionObject for each call so that no results carry over
 * between runs.
 */
using System.Collections.Generic;

namespace ScriptEngine
{
    public class ScriptExecuter : IScriptExecuter
    {
        private readonly IScriptData data;
        private readonly IScriptFunctionHolder functionHolder;

        public ScriptExecuter(IScriptData data, IScriptFunctionHolder sfh)
        {
            this.data = data;
            functionHolder = sfh;
        }

        /// <summary>
        /// Returns false when parsing or running threw; results receives the merged entries either
        /// way.
        /// </summary>
        public bool Execute(string scriptcode, object caller, Dictionary<string, object> results)
        {
            var eo = new ScriptExecutionObject(data, functionHolder);
            return eo.Execute(scriptcode, caller, results);
        }

        /// <summary>
        /// Returns the execution's own ResultList, including an ERROR entry if the run failed.
        /// </summary>
        public Dictionary<string, object> Execute(string scriptcode, object caller)
        {
            var eo = new ScriptExecutionObject(data, functionHolder);
            eo.Execute(scriptcode, caller);

            return eo.ResultList;
        }
    }
}
