/*
 * Runs one parsed script tree against the shared IScriptData and collects each function's result
 * into ResultList under an upper-case key. A plain block runs its sub-blocks in order, then its
 * own functions. If and While blocks first evaluate their condition function, and a false If runs
 * the Else sibling found in the parent's SubBlocks. Functions are evaluated bottom-up, parameters
 * first, with the actual call left to the IScriptFunctionHolder. Errors inside a block or function
 * go to the ErrorCollector, and the run continues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraneRa;
using LorleVel;

namespace ScriptEngine
{
    internal class ScriptExecutionObject : IScriptExecutionObject
    {
        /// <summary>
        /// Key for the result of a function without a target, which is how condition values are
        /// read back.
        /// </summary>
        private const string COND = "CONDITIONRESULT";
        private readonly IScriptData data;
        private readonly IScriptFunctionHolder functionHolder;
        /// <summary>
        /// Set on each Execute and passed to every function call as the caller.
        /// </summary>
        private object callingObject;

        internal ScriptExecutionObject(IScriptData data, IScriptFunctionHolder sfh)
        {
            this.data = data;
            this.functionHolder = sfh;
            this.ResultList = new Dictionary<string, object>();
        }

        public Dictionary<string, object> ResultList { get; }

        /// <summary>
        /// Any exception from parsing or executing is caught: an ERROR entry with the script text
        /// and the message is added to ResultList, and false is returned.
        /// </summary>
        public bool Execute(string scriptcode, object caller, Dictionary<string, object> results = null)
        {
            callingObject = caller;

            try
            {
                var script = new Scriptblock(scriptcode);
                var intResults = ExecuteConditionalBlock(script);

                // On success the whole ResultList is copied into results with upper-cased keys,
                // replacing existing entries.
                if (results != null)
                    MergeResultList(results, intResults);

                return true;
            }
            catch (Exception ex)
            {
                ResultList.Add("ERROR", "Fehler im Skript:\n" + scriptcode + "\n" + ex.Message);

                if (results != null)
                    MergeResultList(results, ResultList);
                return false;
            }
        }

        /// <summary>
        /// The values come back in a new dictionary but also stay accumulated in this object's
        /// ResultList.
        /// </summary>
        public Dictionary<string, object> ExecuteTemp(string scriptcode, object caller)
        {
            var tempResults = new Dictionary<string, object>();
            Execute(scriptcode, caller, tempResults);
            return tempResults;
        }

        /// <summary>
        /// Returns the shared ResultList rather than a per-block set, so callers merging it back
        /// see everything gathered so far.
        /// </summary>
        private Dictionary<string, object> ExecuteConditionalBlock(Scriptblock script, Scriptblock father = null)
        {
            if (script.Condition.ConditionType == ConditionType.If ||
                script.Condition.ConditionType == ConditionType.While)
            {
                // The condition's value is read from the returned dictionary under CONDITIONRESULT
                // and is not merged into ResultList.
                var results = ExecuteFunction(script.Condition.ConditionFunction);

                //Wenn es einen Else-Block gibt, prüfen ob dieser ausgeführt werden soll
                CheckAndExecuteElse(script, father, results.ContainsKey(COND) && results[COND]?.Equals(false) == true);

                // Only a boxed true runs the body and only a boxed false runs the Else; any other
                // value, such as null or a number, runs neither.
                CheckAndExecuteIfOrWhile(script, results.ContainsKey(COND) && results[COND]?.Equals(true) == true);
            }
            else if (script.Condition.ConditionType == ConditionType.None)
                InternalExecuteBlock(script);

            return ResultList;
        }

        private void CheckAndExecuteElse(Scriptblock ifBrother, Scriptblock father, bool executeElse)
        {
            //Wenn es einen Else-Block gibt, prüfen ob dieser ausgeführt werden soll
            if (ifBrother.Condition.ConditionType == ConditionType.If & executeElse)
            {
                // The Else must be the very next sibling of the If in father.SubBlocks; IndexOf
                // finds the first matching block.
                var posOfBrother = father.SubBlocks.IndexOf(ifBrother) + 1;
                if (posOfBrother >= 0 && posOfBrother < father.SubBlocks.Count)
                {
                    var nextBrother = father.SubBlocks[posOfBrother];
                    if (nextBrother.Condition.ConditionType == ConditionType.Else)
                    {
                        InternalExecuteBlock(nextBrother);
                    }
                }
            }
        }

        private void CheckAndExecuteIfOrWhile(Scriptblock script, bool execute)
        {
            // A While re-evaluates its condition after each pass and loops until the value is not
            // true; an If breaks after one pass. A condition that never stops being true keeps
            // this loop running.
            while (execute)
            {
                InternalExecuteBlock(script);
                var results = ExecuteFunction(script.Condition.ConditionFunction);
                execute = (results.ContainsKey(COND) && results[COND]?.Equals(true) == true);

                if (script.Condition.ConditionType == ConditionType.If) break;
            }
        }

        private void InternalExecuteBlock(Scriptblock script)
        {
            // Sub-blocks run before the block's own functions, and a failure in one is recorded
            // while the rest still run.
            if (script.SubBlocks != null)
            {
                foreach (var blocks in script.SubBlocks)
                {
                    try
                    {
                        var tempResults = ExecuteConditionalBlock(blocks, script);
                        MergeResultList(ResultList, tempResults);
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    }
                }
            }

            if (script.Functions != null)
            {
                foreach (var function in script.Functions)
                {
                    try
                    {
                        var tempResults = ExecuteFunction(function);
                        MergeResultList(ResultList, tempResults);
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    }
                }
            }
        }

        private void MergeResultList(Dictionary<string, object> results, Dictionary<string, object> tempResults)
        {
            // ToList takes a snapshot because results and tempResults can be the same dictionary,
            // as when ExecuteConditionalBlock hands back ResultList.
            foreach (var kvp in tempResults.ToList())
            {
                try
                {
                    // Remove followed by Add overwrites any earlier value under the upper-cased
                    // key, so keys that differ only in case collapse into one.
                    results.Remove(kvp.Key.ToUpper());
                    results.Add(kvp.Key.ToUpper(), kvp.Value);

                    // A THIS result holding exactly one item makes that item the current table in
                    // data. A non-IRec item makes the cast throw, which is recorded.
                    if (kvp.Key.ToUpper().Equals("THIS") && kvp.Value is System.Collections.IList &&
                        ((System.Collections.IList)kvp.Value).Count == 1)
                        data.SetTable((IRec)((System.Collections.IList)kvp.Value)[0]);
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        private Dictionary<string, object> ExecuteFunction(ScriptFunction function)
        {
            var target = function.Target;
            // Every call returns a fresh one-entry dictionary.
            if (string.IsNullOrWhiteSpace(target))
                target = COND;
            var results = new Dictionary<string, object> { { target, InternalExecuteFunction(function) } };
            return results;
        }

        private object InternalExecuteFunction(ScriptFunction function)
        {
            // A nameless function with a single parameter evaluates to that parameter's value, and
            // one with no parameters yields its blank name.
            if (string.IsNullOrWhiteSpace(function.Function) && function.Parameters.Count == 1)
            {
                return InternalExecuteFunction(function.Parameters[0]);
            }

            if (string.IsNullOrWhiteSpace(function.Function) && function.Parameters.Count == 0)
            {
                return function.Function;
            }

            // Literal values are returned directly. Otherwise the parameters are evaluated
            // depth-first, and the holder then runs the named function with this object, so
            // handlers can read ResultList.
            if (function.IsValue())
                return function.AsValue();

            var parameters = new List<object>();

            foreach (var subfunction in function.Parameters)
            {
                var para = InternalExecuteFunction(subfunction);
                parameters.Add(para);
            }

            return functionHolder.Execute(this, function.Function, callingObject, parameters.ToArray());
        }
    }
}
