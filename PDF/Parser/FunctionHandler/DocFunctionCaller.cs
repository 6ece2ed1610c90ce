/*
 * Reads injection handlers out of a control's script text into its DocFunctions map, runs the
 * handlers stored there, and, for list-box controls, calls DoOn with an empty function for each
 * listed injection type that has no entry. CutAndInjectDocFunction fills the map that the other
 * two methods read. Each entry runs in its own try, so a failing type is logged to the
 * ErrorCollector and the loop moves on.
 */
using System;
using System.Collections.Generic;
using BraneRa;
using ScriptEngine;
using PDF.Parser.Interfaces;

namespace PDF.Parser.FunctionHandler
{

    public static class DocFunctionCaller
    {

        /// <summary>
        /// The six types that DeleteUnusedListButtons checks; enum values outside this list are not
        /// passed to DoOn there.
        /// </summary>
        static readonly List<INJECTIONTYPE> ListInjectionTypes = new List<INJECTIONTYPE> { INJECTIONTYPE.ONADD, INJECTIONTYPE.ONDELETE, INJECTIONTYPE.ONEDIT, INJECTIONTYPE.ONACTION, INJECTIONTYPE.ONINIT, INJECTIONTYPE.ONRESULT };
        public static void ActivateDocFunctions(ScriptExecuter se, IScriptData data, IParserControl ipc)
        {
            if (!ipc.Initialized) return;
            foreach (var v in ipc.DocFunctions)
            {
                try
                {
                    ipc.DoOn(v.Key,se,data,v.Value);
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                }
            }
        }
        public static void DeleteUnusedListButtons(IParserListBoxControl ipc)
        {
            if(ipc == null || !ipc.Initialized) return;
            // A null map is replaced by an empty one, so every listed type counts as missing and
            // DoOn gets null executer, null data and an empty function.
            if(ipc.DocFunctions == null) ipc.DocFunctions = new Dictionary<INJECTIONTYPE,string>();
            foreach (INJECTIONTYPE v in ListInjectionTypes)
            {
                try
                {
                    if(!ipc.DocFunctions.ContainsKey(v))
                    {
                        ipc.DoOn(v,null,null,"");
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                }
            }
        }
        /// <summary>
        /// Example: "ONADD$calc$ rest" gives index 0, funcstr 6 and end 10, so DocFunctions[ONADD]
        /// becomes "calc" and "rest" is returned. Only the first match per type is read, an
        /// existing key is kept, and an empty body such as "ONADD$$" is skipped.
        /// </summary>
        public static string CutAndInjectDocFunction(IParserControl field,string docScript)
        {
            foreach (INJECTIONTYPE v in Enum.GetValues(typeof(INJECTIONTYPE)))
            {
                try
                {
                    int index = docScript.IndexOf(v + "$",StringComparison.OrdinalIgnoreCase);
                    if(index < 0) index = docScript.IndexOf(v + "+",StringComparison.OrdinalIgnoreCase);
                    if(index < 0) continue;
                    int funcstr = docScript.IndexOf('$',index)+1;
                    int end = docScript.IndexOf('$',funcstr);
                    if(end <= funcstr) continue;
                    string func = docScript.Substring(funcstr,end-funcstr);
                    if(!field.DocFunctions.ContainsKey(v))field.DocFunctions.Add(v,func);
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                }
            }
            var lastindex = docScript.LastIndexOf('$');
            // The text after the last '$' is the remaining script; with no '$' at all, LastIndexOf
            // gives -1 and the whole string comes back trimmed.
            return docScript.Substring(lastindex + 1).Trim();
        }

    }
}
