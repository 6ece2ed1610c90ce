/*
 * Parses script text into a tree of blocks. SplitParts cuts the text around a brace pair: the text
 * before the brace yields an If, Else or While condition for the braced body, and the remainder is
 * parsed again the same way. A block with no braced parts keeps its statements as ScriptFunction
 * entries split at semicolons. A block that already has sub-blocks wraps trailing plain text in a
 * further unconditioned sub-block. ScriptExecutionObject walks this tree and relies on SubBlocks
 * order to find the Else that follows an If.
 */
using System;
using System.Collections.Generic;
using LorleVel;

// ReSharper disable LocalizableElement

namespace ScriptEngine
{
    public class Scriptblock
    {
        #region Vars, Properties, etc

        /// <summary>
        /// Parsing runs inside the constructor, so SubBlocks and Functions are already filled, or
        /// left null, once the object exists.
        /// </summary>
        public Scriptblock(string script, ScriptCondition cond)
        {
            Condition = cond;
            ScriptText = script;
            CutIntoBlocks(script);
        }

        public Scriptblock(string script)
        {
            Condition = new ScriptCondition(ConditionType.None);
            ScriptText = script;
            CutIntoBlocks(script);
        }

        #region Properties

        public ScriptCondition Condition { get; }
        public string ScriptText { get; }

        /// <summary>
        /// Stays null until a braced part is found; InternalExecuteBlock checks for null before
        /// iterating.
        /// </summary>
        private List<Scriptblock> subBlocks;

        public List<Scriptblock> SubBlocks
        {
            get { return this.subBlocks; }
        }

        /// <summary>
        /// Remains null for blank scripts and for blocks built from braced parts, apart from the
        /// ERROR marker.
        /// </summary>
        private List<ScriptFunction> functions;

        public List<ScriptFunction> Functions
        {
            get { return functions; }
        }

        #endregion Properties

        #endregion Vars, Properties, etc

        private void CutIntoBlocks(string script)
        {
            if (string.IsNullOrWhiteSpace(script)) return;

            // A null from SplitParts is treated as a parse failure and stored as one function
            // holding the string literal ERROR instead of throwing.
            var parts = script.SplitParts('{', '}', "'\"()");
            if (parts == null)
            {
                if (Functions == null) functions = new List<ScriptFunction>();
                Functions.Add(new ScriptFunction("\"ERROR\"", 0));
                return;
            }

            // The three parts are used as leading text, body and tail. GetCondition runs before
            // the body is added, so statements ahead of the keyword become an earlier sibling. The
            // tail is then parsed into this same block, which keeps sibling order equal to source
            // order.
            if (parts.Length == 3)
            {
                if (SubBlocks == null) this.subBlocks = new List<Scriptblock>();
                var cond = GetCondition(parts[0]);
                // An empty body is dropped, although its condition text has already been parsed.
                if (!string.IsNullOrWhiteSpace(parts[1])) SubBlocks.Add(new Scriptblock(parts[1], cond));

                CutIntoBlocks(parts[2]);
            }
            else
            {
                // Once this block has sub-blocks, trailing statements become their own
                // unconditioned sub-block, so they run after the preceding siblings.
                if (SubBlocks != null)
                {
                    SubBlocks.Add(new Scriptblock(script));
                }
                else
                {
                    var zeilen = script.SplitString(';', "'\"()");
                    if (zeilen == null)
                    {
                        if (Functions == null) functions = new List<ScriptFunction>();
                        Functions.Add(new ScriptFunction("\"ERROR\"", 0));
                        return;
                    }

                    // Each non-blank statement between separators becomes one ScriptFunction; text
                    // such as x; ;y yields entries for x and y only.
                    functions = new List<ScriptFunction>();
                    foreach (var zeile in zeilen)
                    {
                        var temp = zeile.Trim();
                        if (string.IsNullOrWhiteSpace(temp)) continue;
                        Functions.Add(new ScriptFunction(temp, 0));
                    }
                }
            }
        }

        /// <summary>
        /// Looks for a keyword near the end of the text: IF as a whole word first, then ELSE, then
        /// WHILE. The condition is built from the keyword to the end of the text, and anything
        /// before the keyword is parsed into this block first. Returns null when no keyword is
        /// found.
        /// </summary>
        private ScriptCondition GetCondition(string scr)
        {
            var script = scr.Trim();
            ScriptCondition cond = null;

            int pos = LastIndexOfWord(script, "IF");
            if (pos >= 0)
            {
                cond = new ScriptCondition(ConditionType.If, script.Substring(pos, script.Length - pos));
            }
            else
            {
                if(pos < 0) pos = script.LastIndexOf("ELSE", StringComparison.InvariantCultureIgnoreCase);
            }

            if (pos >= 0 && cond == null)
            {
                cond = new ScriptCondition(ConditionType.Else, script.Substring(pos, script.Length - pos));
            }
            else
            {
                if(pos < 0) pos = script.LastIndexOf("WHILE", StringComparison.InvariantCultureIgnoreCase);
            }

            if (pos >= 0 && cond == null)
            {
                cond = new ScriptCondition(ConditionType.While, script.Substring(pos, script.Length - pos));
            }

            if (pos > 0)
            {
                // Substring(0, pos - 1) also drops the character just before the keyword. For x=1;
                // IF(a) the keyword is at 5, so the leading text is x=1;.
                var tempScript = script.Substring(0, pos - 1).Trim();
                if(!string.IsNullOrWhiteSpace(tempScript))
                    this.CutIntoBlocks(tempScript);
            }

            return cond;
        }

        /// <summary>
        /// Finds the last case-insensitive occurrence of word that has no letter, digit or
        /// underscore on either side, so the IF inside ELSIF is skipped. Returns -1 when there is
        /// none.
        /// </summary>
        private static int LastIndexOfWord(string text, string word)
        {
            int pos = text.LastIndexOf(word, StringComparison.InvariantCultureIgnoreCase);
            while (pos >= 0)
            {
                int end = pos + word.Length;
                bool startOk = pos == 0 || !(char.IsLetterOrDigit(text[pos - 1]) || text[pos - 1] == '_');
                bool endOk = end >= text.Length || !(char.IsLetterOrDigit(text[end]) || text[end] == '_');
                if (startOk && endOk) return pos;
                if (pos == 0) break;
                // Searching backward from pos + word.Length - 2 lets the next match start at pos -
                // 1 at most, so the loop always moves left and ends.
                pos = text.LastIndexOf(word, pos + word.Length - 2, StringComparison.InvariantCultureIgnoreCase);
            }
            return -1;
        }
    }
}
