using System.Collections.Generic;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz, dem Fotos angehängt werden können (Dateinamen)
    /// </summary>
    public interface IFotosAttachable
    {
        IList<string> AttachedFotos { get; }
    }
}
