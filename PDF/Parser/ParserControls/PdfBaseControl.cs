/*
 * Base for PDF pages and fields. It carries the field properties, the dictionary of injected
 * document functions and the executer taken from DoOn. That executer is used later by HandleAction
 * and dropped by DetachEvents, while Init empties the functions.
 */
using System.Collections.Generic;
using PDF.Parser.Interfaces;
using ScriptEngine;

namespace PDF.Parser.ParserControls
{
    /// <summary>
    /// Gemeinsames der Felder und Seiten eines PDF-Dokuments. Ein befülltes PDF hat keine Ereignisse außer dem
    /// Befüllen selbst: Lade- und Init-Funktionen laufen beim Anhängen, ON_EXTERNCALL bei CONTROLACTION.
    /// </summary>
    public abstract class PdfBaseControl : IParserControl
    {
        /// <summary>
        /// The last non-null executer handed to DoOn. It is null before the first DoOn and after
        /// DetachEvents, and then HandleAction does nothing.
        /// </summary>
        private ScriptExecuter executer;

        protected PdfBaseControl()
        {
            DocFunctions = new Dictionary<INJECTIONTYPE, string>();
        }

        #region IParserField

        public abstract string Name { get; set; }

        public virtual string FieldName => Name;

        public virtual bool Mandatory { get; set; }

        public int RowConfig { get; set; }

        public abstract FieldType FieldType { get; }

        public virtual bool ReadOnly { get; set; }

        public int FieldWidth { get; set; }

        public bool Visible { get; set; } = true;

        public object FieldTag { get; set; }

        public bool Collapsed { get; set; }

        #endregion

        #region IParserControl

        public abstract object Value { get; set; }

        public abstract object Control { get; }

        public TemplateField SavedTemplateField { get; set; }

        /// <summary>
        /// Becomes true once the subclass has an underlying object.
        /// </summary>
        public bool Initialized => Control != null;

        /// <summary>
        /// A value that is only whitespace counts as empty.
        /// </summary>
        public virtual bool HasValue => !string.IsNullOrWhiteSpace(Value?.ToString());

        public bool RequiresValue => Mandatory && !HasValue;

        public Dictionary<INJECTIONTYPE, string> DocFunctions { get; set; }

        /// <summary>
        /// Every call keeps a non-null se. The function runs at once only for ON_LOAD and ONINIT,
        /// with no results dictionary; other types are not stored here.
        /// </summary>
        public void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function)
        {
            if (se != null)
                executer = se;
            if (itype == INJECTIONTYPE.ON_LOAD || itype == INJECTIONTYPE.ONINIT)
                executer?.Execute(function, this, null);
        }

        public void HandleAction(IList<object> parameter)
        {
            // The parameter list is ignored. Only a stored ON_EXTERNCALL function runs.
            if (DocFunctions.TryGetValue(INJECTIONTYPE.ON_EXTERNCALL, out var function))
                executer?.Execute(function, this, null);
        }

        public void DetachEvents()
        {
            executer = null;
        }

        /// <summary>beginnt neu: die Dokumentfunktionen eines früheren Befüllens fallen weg</summary>
        public void Init()
        {
            DocFunctions.Clear();
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
