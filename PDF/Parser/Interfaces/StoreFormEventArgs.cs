using System;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Speichern oder Abbrechen eines Formulars: der Empfänger meldet Erfolg und Fehlertext zurück
    /// </summary>
    public class StoreFormEventArgs : EventArgs
    {
        /// <summary>
        /// The receiver sets this.
        /// </summary>
        public ParserSucess Sucess { get; set; }

        public string ErrorMessage { get; set; }
    }
}
