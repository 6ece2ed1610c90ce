/*
 * Factory that maps a data module name to a data module instance tied to the controller. Each
 * known name except DBSchema yields a new instance per call. DBSchema always returns the single
 * schema object built in the constructor, so every caller shares it. Unknown names yield null,
 * leaving the caller to deal with a missing module.
 */
using PDF.Engine;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

// spezifische Datenmodule der Anwendung hinzufügen
using JALVORO.Engine;

namespace JALVORO.Controller
{
    public class JalvoroDataProviderBase : DataModulProviderBase
    {
        /// <summary>
        /// Built once per provider and returned for each DBSchema request.
        /// </summary>
        private readonly DbSchema dataSchema;

        public JalvoroDataProviderBase(DbController controller)
            : base(controller)
        {
            dataSchema = new DbSchema(controller);
        }

        /// <summary>
        /// Matching is exact and case-sensitive; for example "dbschema" falls to the default and
        /// returns null.
        /// </summary>
        public override IDataModul CreateDataModul(string moduleName)
        {
            switch (moduleName)
            {
                // spefische Datenmodule

                case "CommunicationHandler":
                    return new JALVORO.Engine.SyncWorker.CommunicationHandler(Controller);
                case "DBSchema":
                    // Returns the shared instance instead of creating a new one.
                    return dataSchema;
                case "StatusEventHandler":
                    return new StatusEventHandler(Controller);
                case "StatusEntryLogger":
                    return new ModulStatusLog(Controller);
                case "FrmVersionHandler":
                    return new FrmVersionHandler(Controller);
                case "SyncUpdater":
                    return new JALVORO.Engine.SyncHandler.SyncUpdater(Controller);
                case "SyncBroadcaster":
                    return new JALVORO.Engine.SyncHandler.SyncBroadcaster(Controller);
                case "SyncDbFileHandler":
                    return new JALVORO.Engine.SyncHandler.SyncDbFileHandler(Controller);
                case "SyncDbPrepare":
                    return new JALVORO.Engine.SyncHandler.SyncDbPrepare(Controller);
                case "SyncLogExchange":
                    return new JALVORO.Engine.SyncHandler.SyncLogExchange(Controller);
                case "SyncWriteLogFiles":
                    return new JALVORO.Engine.SyncHandler.SyncWriteLogFiles(Controller);
                case "SyncApplyChanges":
                    return new JALVORO.Engine.SyncHandler.SyncApplyChanges(Controller);
                case "SyncCommunicator":
                    return new JALVORO.Engine.SyncHandler.SyncCommunicator(Controller);
                case "SyncPdfHandler":
                    return new JALVORO.Engine.SyncHandler.SyncPdfHandler(Controller);
                case "FormularSelector":
                    return new FormularSelector(Controller);
                case "DataModulPdf":
                    return new DataModulPdf(Controller);
                case "DataModulFormular":
                    return new DataModulFormular(Controller);
                default:
                    // Null signals that this provider has no module of that name.
                    return null;
            }
        }
    }
}
