using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    // Controller mit Datenbank: Gerät, Konfiguration, Datenbankmodul und Loader über den Plattformadapter
    public class DbController : ControllerBase
    {
        public DbController(IDbPlattformAdapter pfAdapter, ViewGeneratorBase viewGen)
            : base(pfAdapter, viewGen)
        {
        }

        public IDbPlattformAdapter DbPlattformAdapter => (IDbPlattformAdapter)PlattformAdapter;

        /// <summary>
        /// DevInfo and DbConnection are read through the adapter on each access.
        /// </summary>
        public IDevInfo DevInfo => DbPlattformAdapter.DevInfo;

        public IDbConnectionModul DbConnection => DbPlattformAdapter.DbConn;

        // Demo-Betrieb: gesetzt, wenn das Gerät am Demo-Verzeichnis des FTP-Servers hängt
        public bool IsInDemo { get; set; }

        // das gerade bearbeitete Objekt
        public string Objekt { get; set; }
    }
}
