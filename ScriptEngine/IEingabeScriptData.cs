/*
 * Extends script data with one operation that adds an entry to a table under a reference,
 * returning a bool.
 */
namespace ScriptEngine
{
    using System.Collections.Generic;
    using LorleVel;

    public interface IEingabeScriptData : IScriptData
    {
        #region Public Methods

        bool AddEntry(string table, string reference, string entry, List<object> parameter);

        #endregion Public Methods
    }
}
