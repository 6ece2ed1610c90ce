/*
 * Resolves a dotted path such as "System.DateTime.Now" by reflection and evaluates it. The
 * constructor splits the path, finds the shortest prefix that names a type and records the
 * argument types. Execute then walks the remaining segments, starting from static members of that
 * type. Each segment is read as a property, except the last, which is invoked as a method when any
 * non-null argument was given. A missing member yields null, and any thrown exception yields the
 * string "Fehler".
 */
namespace ScriptEngine.FunctionHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class SystemFunctionExecuter
    {
        #region Private Fields

        private readonly object[] param;
        private readonly Type usedClass;
        /// <summary>
        /// Index of the first segment after the type name; it stays 0 when no prefix resolves.
        /// </summary>
        private int methodIndex;
        private readonly string[] parts;
        /// <summary>
        /// Runtime types of the non-null arguments, used to pick the method overload.
        /// </summary>
        private readonly List<Type> paraInfo = new List<Type>();

        #endregion Private Fields

        #region Public Constructors

        public SystemFunctionExecuter(string function, object[] parameter)
        {
            this.parts = function.Split('.');
            this.usedClass = this.ExtractClass();
            if (this.usedClass == null)
            {
                return;
            }

            this.param = parameter;
            this.ExtractParams(parameter);
        }

        #endregion Public Constructors

        #region Private Methods

        private void ExtractParams(object[] parameter)
        {
            foreach (var item in parameter)
            {
                if (item != null)
                {
                    this.paraInfo.Add(item.GetType());
                }
            }
        }

        /// <summary>
        /// Builds prefixes one segment at a time, so "System.DateTime.Now" tries "System" and then
        /// "System.DateTime", which resolves and sets methodIndex to 2. The two named prefixes map
        /// to known types directly; any other name goes through Type.GetType.
        /// </summary>
        private Type ExtractClass()
        {
            string k = "";
            for (int i = 0; i < this.parts.Length; i++)
            {
                k += (i > 0 ? "." : "") + this.parts[i];
                Type t;
                if (k.Equals("LorleVel.WNExtensions", StringComparison.CurrentCultureIgnoreCase))
                {
                    t = typeof(LorleVel.WNExtensions);
                }
                else if (k.Equals("LorleVel.MhFunctions", StringComparison.CurrentCultureIgnoreCase))
                {
                    t = typeof(LorleVel.MhFunctions);
                }
                else
                {
                    t = Type.GetType(k);
                }
                if (t != null)
                {
                    this.methodIndex = i + 1;
                    return t;
                }
            }
            return null;
        }

        #endregion Private Methods

        #region Public Methods

        public object Execute()
        {
            object curr = null;
            try
            {
                for (int i = this.methodIndex; i < this.parts.Length; i++)
                {
                    var func = this.parts[i];
                    // With no non-null arguments the last segment is read as a property too, so a
                    // parameterless method yields null here.
                    if (i == this.parts.Length - 1 && this.paraInfo.Count > 0)
                    {
                        curr = this.ExtractMethod(curr, func);
                    }
                    else
                    {
                        curr = this.ExtractProperty(curr, func);
                    }
                    if (curr == null)
                    {
                        return null;
                    }
                }
            }
            catch
            {
                return "Fehler";
            }
            return curr;
        }

        private object ExtractMethod(object curr, string func)
        {
            // A null current value means the member is looked up on the resolved type and invoked
            // statically.
            Type curType = curr == null ? this.usedClass : curr.GetType();
            var meth = curType.GetMethod(func, this.paraInfo.ToArray());
            return meth?.Invoke(curr, this.param);
        }

        private object ExtractProperty(object curr, string func)
        {
            Type curType = curr == null ? this.usedClass : curr.GetType();
            var prop = curType?.GetProperty(func);
            return prop?.GetValue(curr, null);
        }

        #endregion Public Methods
    }
}
