/*
 * Extends a script function handler with write-only slots for a document object and a field
 * object.
 */
namespace ScriptEngine
{
    public interface IDocumentFunctionHandler : IScriptFunctionHandler
    {
        #region Public Properties

        object Document { set; }

        object Docfield { set; }

        #endregion Public Properties
    }
}
