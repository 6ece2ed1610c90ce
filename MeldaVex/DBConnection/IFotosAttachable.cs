using System.Collections.Generic;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz, dem Fotos angehängt werden können (Dateinamen)
    /// </summary>
    public interface IFotosAttachable
    {
        /// <summary>
        /// Only a getter: callers change the list's contents, not the list itself.
        /// </summary>
        IList<string> AttachedFotos { get; }

        // der Datensatz, auf den die Fotos verweisen (Referenzid), und die Zuordnung, die er ihnen gibt
        int? Id { get; set; }

        object AuxilaryData { get; set; }
    }
}
