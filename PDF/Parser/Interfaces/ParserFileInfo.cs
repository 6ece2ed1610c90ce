using System.Collections.Generic;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Ergebnis des Befüllens oder Zurückschreibens eines Dokuments
    /// </summary>
    public class ParserFileInfo
    {
        /// <summary>
        /// Fill and MoveData keep this at Progress until the run ends.
        /// </summary>
        public ParserSucess Success { get; set; }

        public string ErrorInfo { get; set; }

        /// <summary>PDF: der Dateiname des befüllten Dokuments; Formular: die Ansicht</summary>
        public object Destination { get; set; }

        /// <summary>
        /// Despite its name, this holds the document type, not a flag.
        /// </summary>
        public ParserFileInfoType IsFormular { get; set; }

        /// <summary>Name des Formulars (Eigenschaft /FORMULARNAME)</summary>
        public string FormularName { get; set; }

        /// <summary>PDF-Vorlage, die nach dem Formular befüllt werden soll (Eigenschaft /OPENPDF)</summary>
        public string OpenPDFFileName { get; set; }

        /// <summary>Eigenschaften, die die Skripte gesetzt haben (ADDPROPERTY, SETGLOBALPROP)</summary>
        public Dictionary<string, object> Properties { get; set; }

        /// <summary>
        /// Fill stores the record it was given; file-based MoveData stores a RecObj built from the
        /// document.
        /// </summary>
        public IBefundParams MasterRec { get; set; }
    }
}
