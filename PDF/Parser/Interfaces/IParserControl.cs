using System.Collections.Generic;
using ScriptEngine;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Feld eines befüllten Dokuments (PDF-Feld, Formularfeld): Wert, Vorlagenfeld und Dokumentfunktionen
    /// </summary>
    public partial interface IParserControl
    {
        object Value { get; set; }

        /// <summary>das Steuerelement oder Dokumentfeld dahinter (PdfField, Android-View)</summary>
        object Control { get; }

        /// <summary>das Vorlagenfeld, mit dem das Feld befüllt wurde</summary>
        TemplateField SavedTemplateField { get; set; }

        bool Initialized { get; }

        /// <summary>zugeklappt mit der Gruppe, in der das Feld steht</summary>
        bool Collapsed { get; set; }

        bool HasValue { get; }

        /// <summary>Pflichtfeld ohne Wert</summary>
        bool RequiresValue { get; }

        /// <summary>
        /// Keyed by INJECTIONTYPE, where an alias and its upper-case name are one key, so OnAdd and
        /// ONADD cannot hold two different functions.
        /// </summary>
        Dictionary<INJECTIONTYPE, string> DocFunctions { get; set; }

        /// <summary>hängt die Funktion an das Ereignis</summary>
        void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function);

        /// <summary>Aufruf von außen (Skriptfunktion CONTROLACTION)</summary>
        void HandleAction(IList<object> parameter);

        /// <summary>löst die Ereignisse vom Skript</summary>
        void DetachEvents();

        void Init();
    }
}
