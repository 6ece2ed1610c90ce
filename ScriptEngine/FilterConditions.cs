namespace ScriptEngine
{
    using System.Collections.Generic;

    /// <summary>
    /// Bedingungen, die ein Datensatz alle erfüllen muss, aus einem Text wie "TYP=1;STATUS!=E" (getrennt durch ';')
    /// </summary>
    public class FilterConditions : List<FilterCondition>
    {
        #region Public Constructors

        /// <summary>
        /// Null gives no conditions. Empty parts as in "TYP=1;;" are skipped.
        /// </summary>
        public FilterConditions(string conditions)
        {
            foreach (var condition in (conditions ?? "").Split(';'))
            {
                if (!string.IsNullOrWhiteSpace(condition))
                    Add(new FilterCondition(condition));
            }
        }

        #endregion Public Constructors
    }
}
