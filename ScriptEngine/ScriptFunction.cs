/*
 * Parses one statement of script text into a tree of nested calls. The constructor trims the text,
 * rewrites infix operators into prefix calls such as AND(a,b) and splits off an assignment target
 * before '='. It then separates the function name from its parenthesized argument list and builds
 * a child ScriptFunction for each comma-separated argument. A shared ref counter is restored after
 * each nested step; it tracks nesting and turns a node into an ERROR call once it passes
 * MAX_TRIES. Leaves hold literal text that IsValue and AsValue read as strings or numbers.
 */
using System.Collections.Generic;
using LorleVel;
using System.Text;
using System;
using System.Globalization;

// ReSharper disable LocalizableElement

namespace ScriptEngine
{
    public class ScriptFunction
    {
        public List<ScriptFunction> Parameters { get; } = new List<ScriptFunction>();

        /// <summary>
        /// depthLvl seeds the nesting counter, so a child created by CreateParameter continues its
        /// parent's count.
        /// </summary>
        public ScriptFunction(string script, int depthLvl = 0)
        {
            Script = script;
            depth_lvl = depthLvl;
            var dpl = depth_lvl;
            ParseScript(script, ref dpl);
            // A call node whose name came out empty and whose only argument is a literal is
            // collapsed into that literal.
            if (isFunction && string.IsNullOrWhiteSpace(Function) && Parameters.Count == 1 &&
                !Parameters[0].isFunction)
            {
                function = Parameters[0].Function;
                Parameters.Clear();
                isFunction = false;
            }
        }

        private readonly int depth_lvl;
        /// <summary>
        /// False for a leaf whose Function holds plain text, true once the text was parsed as a
        /// call.
        /// </summary>
        private bool isFunction;
        /// <summary>
        /// Text left of the assignment '=', or null when the statement assigns nothing.
        /// </summary>
        private string target;
        private string function;
        /// <summary>
        /// Upper bound for the nesting counter; deeper scripts end up as ERROR.
        /// </summary>
        private const int MAX_TRIES = 1000;
        private const string GLOBAL_IDENTIFIER = "GLOBAL:";

        public string Target => target;
        public string Function => function;
        public string Script { get; }

        /// <summary>
        /// Empty text, a quoted string, or text made only of digits, signs, '.' and ',' counts as a
        /// literal.
        /// </summary>
        public bool IsValue()
        {
            if (string.IsNullOrWhiteSpace(Function))
                return true;

            if (Function.StartsWith("'"))
                return true;

            if (Function.StartsWith("\""))
                return true;

            if (Function.IsSubsetOf("1234567890.-+,"))
                return true;

            return false;
        }

        public object AsValue()
        {
            if (string.IsNullOrWhiteSpace(Function))
                return null;

            if (Function.StartsWith("'"))
                return Function.Between('\'');

            if (Function.StartsWith("\""))
                return Function.Between('"');

            return Convert.ToDouble(Function.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        private void ParseScript(string script, ref int tryCount)
        {
            var temp = script.Trim();
            var temp_count = tryCount;

            var newScript = ChainOperatorsToFunction(temp, ref tryCount);
            tryCount = temp_count;
            if (newScript == null) return;
            // Text that is quoted, bracketed, or free of '=' and '(' is a leaf, unless the
            // operator rewrite turned it into a call. For example, "a+b" becomes "ADD(a,b)" and is
            // parsed as such.
            if (IsParameter(newScript))
            {
                if (newScript == temp)
                {
                    function = temp;
                    isFunction = false;
                }
                else
                    ParseFunction(newScript, ref tryCount);
                tryCount = temp_count;
                return;
            }

            tryCount = temp_count;
            temp = newScript;

            isFunction = true;

            // Everything after the first split '=' is rejoined, so only the leftmost piece becomes
            // the target: "x = ADD(1,2)" gives target "x" and call text " ADD(1,2)".
            var parts = temp.SplitString('=', "'\"()");
            if (parts == null)
            {
                SetError();
                return;
            }
            if (parts.Length >= 2)
            {
                target = parts[0].Trim();
                temp = "";
                for (var i = 1; i < parts.Length; i++)
                {
                    temp += (i > 1 ? "=" : "") + parts[i];
                }
            }

            // A trailing ';' is dropped before the call text is parsed.
            ParseFunction(temp.RemoveEndingString(";"), ref tryCount);
            tryCount = temp_count;
        }

        /// <summary>
        /// Marks the node as a failed parse by naming it ERROR with no arguments; isFunction is
        /// left as it was.
        /// </summary>
        private void SetError()
        {
            function = "ERROR";
            Parameters.Clear();
        }

        /// <summary>
        /// The quote and '[' checks come first, so a literal containing '=' or '(' still counts as
        /// a leaf.
        /// </summary>
        private bool IsParameter(string script)
        {
            var temp = script;
            if (temp.StartsWith("'")) return true;
            if (temp.StartsWith("\"")) return true;

            if (temp.StartsWith("[")) return true;

            if (temp.Contains("=")) return false;

            return !(temp.Contains("("));
        }

        private void ParseFunction(string scr, ref int try_count)
        {
            var tc = try_count;
            try_count++;

            if (string.IsNullOrWhiteSpace(scr)) return;

            var parts = scr.SplitParts('(', ')', "'\"");
            if (parts == null || try_count > MAX_TRIES)
            {
                SetError();
                return;
            }

            // Three parts are read as name, argument list and trailing text. Trailing text such as
            // "+1" in "F(x)+1" makes the call only an operand, so the pieces are rejoined and
            // rewritten around the operator before parsing again.
            if (parts.Length == 3)
            {
                if (!string.IsNullOrWhiteSpace(parts[2]))
                {
                    var script = ChainOperatorsToFunction(parts[0] + "(" + parts[1] + ")" + parts[2], ref try_count);
                    try_count = tc;
                    ParseFunction(script, ref try_count);
                }
                else
                {
                    function = parts[0];
                    CreateParameter(parts[1], ref try_count);
                }
                try_count = tc;
            }
            else
            {
                // Without a name and argument split, an unchanged rewrite is taken as an argument
                // list and a changed one is parsed again. The comparison with scr stops the
                // recursion when nothing changed.
                var script = ChainOperatorsToFunction(parts[0], ref try_count);
                if (script == parts[0])
                    CreateParameter(script, ref try_count);
                else if (script != scr)
                    ParseFunction(script, ref try_count);

                try_count = tc;
            }
        }

        /// <summary>
        /// Each comma-separated piece becomes a child node that inherits the current counter as its
        /// depth.
        /// </summary>
        private void CreateParameter(string str, ref int try_count)
        {
            var paras = str.SplitString(',', "'\"()[]");
            if (paras == null)
            {
                SetError();
                return;
            }

            foreach (var para in paras)
            {
                Parameters.Add(new ScriptFunction(para, try_count));
            }
        }

        private string ChainOperatorsToFunction(string scr, ref int tryCount)
        {
            var index = scr.IndexOf('=');
            if (index > 0 && index < scr.Length - 1)
            {
                if (scr[index - 1] != '!' && scr[index - 1] != '<' && scr[index - 1] != '>' && scr[index + 1] != '=')
                {
                    //Es ist eine Zuweisung
                    return scr;
                }
            }
            var tc = tryCount;
            tryCount++;

            // Order decides which operator becomes the outermost call, and "<=" and ">=" come
            // before "<" and ">" so "a<=b" is split at "<=" rather than at '<'.
            var seps = new string[] { "^^", "&&", "*", "/", "+", "-", "<=", ">=", "<", ">", "||", "==", "!=" };

            foreach (var sep in seps)
            {
                if (scr.Contains(sep))
                {
                    var parts = scr.SplitString(sep, "'\"()[]");
                    tryCount = tc;
                    if (parts == null || tryCount > MAX_TRIES)
                    {
                        SetError();
                        return null;
                    }
                    // A single part means the separator did not split the text at this level, so
                    // the next separator is tried.
                    if (parts.Length == 1)
                    {
                        //Trennzeichen war noch wo anders drinne. Weiter suchen
                        continue;
                    }
                    var function = "";
                    switch (sep)
                    {
                        case "*": function = "MULTIPLY"; break;
                        case "/": function = "DIVIDE"; break;
                        case "+": function = "ADD"; break;
                        case "-": function = "SUBTRACT"; break;
                        case "<=": function = "SMALLEREQUALS"; break;
                        case ">=": function = "GREATEREQUALS"; break;
                        case "<": function = "SMALLER"; break;
                        case ">": function = "GREATER"; break;
                        case "||": function = "CONCATINATE"; break;
                        case "==": function = "EQUALS"; break;
                        case "!=": function = "NOTEQUALS"; break;
                        case "&&": function = "AND"; break;
                        case "^^": function = "OR"; break;
                    }

                    var functionString = new StringBuilder();
                    functionString.Append(function + "(");

                    var first = true;
                    // Every part becomes one argument, so a split into three parts gives three
                    // arguments, as in ADD(1,2,3).
                    foreach (var part in parts)
                    {
                        functionString.Append(first ? part : "," + part);
                        first = false;
                    }

                    functionString.Append(")");

                    return functionString.ToString();
                }
            }
            return scr;
        }
    }
}
