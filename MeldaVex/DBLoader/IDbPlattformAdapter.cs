using MeldaVex.DBConnection;
using LorleVel;

namespace MeldaVex.DBLoader
{
    // zentrale Zugriff auf Datenbank und Optionen
    public interface IDbPlattformAdapter : IPlattformAdapter
    {
        IDbConnectionModul DbConn { get; }

        IDevInfo DevInfo { get; }
        /// <summary>
        /// Exposed as the base interface, so platform-specific settings need a type check.
        /// </summary>
        IDbConfiguration Configuration { get; }
    }
}
