using System;
using LorleVel;
using RalbeDor;
using MeldaVex.DBLoader;
using ValreVio;
using JALVORO.Engine.Helper;
using JALVORO.Engine.SyncHandler;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SyncHandler
{
    /// @brief Ausführung der Kommunikation für den Datenabgleich
    [Serializable]
    public class SyncCommunicator : SyncBase
    {
        /// <summary>
        /// Filled lazily by the Communicationhandler property.
        /// </summary>
        private CommunicationHandler communicationhandler;

        public SyncCommunicator(ControllerBase cont) : base(cont)
        {
        }

        /// @brief Objekt für die Kommunkation auf Adrssen-Ebene
        protected CommunicationHandler Communicationhandler => communicationhandler ?? (communicationhandler = Ctrl.DataProvider.GetDataModul("CommunicationHandler") as CommunicationHandler);

        #region Zugriffsfunktionen

        public override void Stop()
        {
            // Anforderung eines Abbruchs der Kommunikation
            base.Stop();
            // The base stop runs first, then any running communication is cancelled.
            Communicationhandler.Cancel();
        }

        #endregion

        #region Datenabgleich-Kommunikation
        /// @brief führt die übergebene Aktion aus
        /// @param taskExecuter
        /// @param syncTask

        protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
        {
            switch (syncTask.TaskId)
            {
                // letzte Datei ins Verzeichnis transfer abgelegen (Index.dat, delete.lst)
                case 16:
                    Communicationhandler.TransferServiceFiles();


                    // Task 16 always reports work done.
                    SyncState.WorkDone = true;
                    return true;

                // Dateien ins Verzeichnis transfer zippen und abgleichen
                case 17:
                    // Zipping must come first so that the transfer sync includes the new archives.
                    ZipHandler.ZipTransferFiles(DevInfo);
                    // Unlike task 16, work done here follows the result of the transfer sync.
                    SyncState.WorkDone = Communicationhandler.SyncTransferFiles(true);


                    return true;

                default:
                    // Other task ids are not handled by this communicator.
                    return false;
            }
        }

        #endregion
    }
}
