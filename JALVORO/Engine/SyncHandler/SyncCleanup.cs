/*
 * Server-side cleanup for sync task 6 finds users whose last sync is more than 21 days old,
 * rewrites some of their type codes and writes a log file for each one. It then asks the
 * communication handler to delete their client files and saves the user table. The handler is
 * fetched from the controller's data provider on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorleVel;
using RalbeDor;
using MeldaVex.DBLoader;
using ValreVio;
using JALVORO.Engine.Helper;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SyncHandler
{
    [Serializable]
    public class SyncCleanup : SyncBase
    {
        private CommunicationHandler communicationhandler;

        /// <summary>
        /// Age limit in days: a last sync on the 1st plus 21 gives the 22nd, so that user is picked
        /// only once today is after the 22nd.
        /// </summary>
        readonly int KO_DAYS_FOR_DELETE_NOT_USED_FILES = 21;

        public SyncCleanup(ControllerBase cont) : base(cont)
        {
        }

        protected CommunicationHandler Communicationhandler {
            get {
                // A null result is not kept, so a failed or mistyped lookup is tried again on the
                // next access.
                return communicationhandler ?? (communicationhandler = Ctrl.DataProvider.GetDataModul("CommunicationHandler") as CommunicationHandler);
            }
        }

        /// @brief Gerät und Datenextraktion ggf. zurücksetzen
        /// @param taskExecuter
        /// @param syncTask
        /// 
        protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
        {
            // Any other task, or a device that is not a server, returns false and is not processed
            // here.
            if (syncTask.TaskId != 6 || !DevInfo.IsServer) return false;

            // suchen nach Anwender die länger nicht mehr ihre Daten abgleichen
            IEnumerable<RecordAnwender> Anwender = DevInfo.DbLoader.Anwender.Where(p => p.Idrange > 0 && p.IsSuspended == false && p.Lastsync.HasValue && p.Lastsync.Value.AddDays(KO_DAYS_FOR_DELETE_NOT_USED_FILES) < DateTime.Today) ;
            // The list is built once so the loop and the name array below both use the same users.
            List<RecordAnwender> an1 = Anwender.ToList();

            if (an1.Any())
            {


                foreach (RecordAnwender Anwenders in an1)
                {
                    // Only type codes "4" and "5" are changed, and all other types stay as they
                    // are.
                    if (Anwenders.Typ == "4")
                    { // für 14-Tage-Visitenkarte zurücksetzen an 10-Tage-Visitenkarte
                        Anwenders.Typ = "6";
                    }
                    else if (Anwenders.Typ == "5")
                    {// für 30-Tage-Visitenkarte zurücksetzen an 10-Tage-Visitenkarte
                        Anwenders.Typ = "7";
                    }

                    // Aufnehmen Aktion im LOG-File, falls einmal untersucht werden muss
                    string Line = "SetSuspended:" + DateTime.Today.ToString();
                    // Each user gets its own log file under DataPath/LOG, named from the user's
                    // name.
                    MhFunctions.SaveToFile(Line, Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), "0_"+Anwenders.Name + "_SetSuspended.acc"));

                }

                Sh.SendProgressMsg(this, new StatusChangedEventArgs { MessId = 1105, Message = "Daten für nicht verwendete Geräte löschen" });

                // Dateien im lokalen Server Verzeichnis löschen

                string[] an = an1.Select(p => p.Name).ToArray();

                Communicationhandler.DeleteNotUsedClientFiles(an);

                // Sichern der Änderungen
                DevInfo.DbLoader.Anwender.Post();

                // WorkDone is set only when at least one user was found, but the method returns
                // true in both cases.
                SyncState.WorkDone = true;

        return true;
            }
        
            return true;
        }
    }
}
