/*
 * Supplies data modules for the Android service controller through the inherited name-based module
 * factory, and builds a further schema object from the same controller.
 */
using PDF.Engine;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;


// spezifische Datenmodule der Anwendung hinzufügen
using JALVORO.Engine;

namespace JALVORO.Controller
{
    public class AndroidDataProvider : JalvoroDataProviderBase
    {
        private readonly DbSchema dataSchema;

        public AndroidDataProvider(DbController controller)
            : base(controller)
        {
            dataSchema = new DbSchema(controller);
        }
    }
}
