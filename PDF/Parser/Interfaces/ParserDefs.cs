using System;
using MeldaVex.DBConnection;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// PrepareLoad in BaseParser has this signature, so it can serve as this delegate.
    /// </summary>
    public delegate void PrepareLoadDelegate(IRecordList recList, IDataTransaction trans);

    /// <summary>
    /// Gueltig and Gespeichert share their values with Created and MovedBack, so comparisons and
    /// switches treat each pair as one state. BaseParser.MoveData sets MovedBack when write-back
    /// succeeds.
    /// </summary>
    public enum ParserSucess
    {
        /// <summary>
        /// null
        /// </summary>
        None = 0,
        /// <summary>
        /// vorhandenes Dokument oder Pdf wurde auf/aufgemacht
        /// </summary>
        Open = 1,
        /// <summary>
        /// Pdf-Dokument gestartet aber Vorlage wird noch einglesen
        /// </summary>
        Progress = 2,
        /// <summary>
        /// Pdf-Dokument fertig eingelesen und Dokument gestartet
        /// </summary>
        Created = 3,
        /// <summary>
        /// ein Fehler beim öffnen
        /// </summary>
        Error = 4,
        /// <summary>
        /// kein Datensatz vorhanden
        /// </summary>
        NoRecord = 5,
        /// <summary>
        /// wird nicht mehr verwendet
        /// </summary>
        MovedBack = 6,
        // Namen, unter denen der FrmLauncher die Zustände führt (Gueltig: befüllt und gestartet, Gespeichert: zurückgeschrieben)
        Gueltig = Created, Gespeichert = MovedBack
    }
    /// <summary>
    /// typ des dokuments
    /// </summary>
    public enum ParserFileInfoType
    {
        /// <summary>
        /// bestehendes pdf-dokument
        /// </summary>
        PDF,
        /// <summary>
        /// erstelltes Formular auf der Basis einer Vorlage
        /// </summary>
        FORMULAR,
        /// <summary>
        /// SC-Dokument auf der Basis einer PDF
        /// </summary>
        SC,
        // Name, unter dem der FrmLauncher den Typ führt
        Formular = FORMULAR
    }

    /// <summary>
    /// The handler reports its outcome through the bool result and through Sucess and ErrorMessage
    /// on the arguments.
    /// </summary>
    public delegate bool StoreFormEventHandler(object sender, StoreFormEventArgs e);
}
