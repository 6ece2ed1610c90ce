/*
 * Sync handler for three tasks. Task 7 checks for updates through the "CommunicationHandler" data
 * module, on Android after checking the local database version. Task 4 reads the SERVER table and
 * passes it to controller action 161. Task 50 writes a request file for a database. Table
 * descriptions come from a TablesChanges instance built for the PC or mobile role.
 */
using System;
using System.IO;
using System.Linq;
using LorleVel;
using ValreVio;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using JALVORO.Engine.Helper;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SyncHandler
{
	/// <summary>
	/// Starts update updates from update server
	/// </summary>
	public class SyncUpdater : SyncBase
	{
		private readonly TableCollection tableDefinition;
		private CommunicationHandler communicationhandler;

		public SyncUpdater(ControllerBase cont) :
            base(cont)
		{
		   tableDefinition = new TablesChanges(DevInfo.Config.IsPc);
		   
		}

		/// <summary>
		/// Loaded lazily on first use and kept afterwards.
		/// </summary>
		protected CommunicationHandler Communicationhandler
		{
			get
			{
				return communicationhandler ?? (communicationhandler =
					Ctrl.DataProvider.GetDataModul("CommunicationHandler") as CommunicationHandler);
			}
		}

		protected IDbConnectionModul DbConn
        {
			get { return Controller?.DbConnection; }
		}

		protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
		{
			switch (syncTask.TaskId)
			{
				case 7:
					if (MHWinExtensions.GetOsType() == MHWinExtensions.OsType.Android) CheckDbVersion();
					// The result of CheckUpdates becomes WorkDone.
					SyncState.WorkDone = Communicationhandler.CheckUpdates();
					return true;

				case 50:
					// A parameter that is not a RecordAnwender is passed on as null.
					RequestDatabase(syncTask.TaskParams as RecordAnwender);
					SyncState.WorkDone = true;
					return true;

                case 4:
                    CheckServerName();
					SyncState.WorkDone = true;
					return true;
			}

			return false;
		}

        private void CheckServerName()
        {
            var listServerName = new RecordList<RecordAnwender>();
            var tableDescription = tableDefinition.GetTableDescription("SERVER");
            DbConn.QuickFill(tableDescription, listServerName);

            // The list is stored as the exchange object and is also passed along with action 161.
            Controller.ExchangeObject = listServerName;
            Controller.HandleAction(161, listServerName);
        }

		private void RequestDatabase(RecordAnwender dieserAnwender)
        {
            // In demo mode no request file is written.
            if (Controller.IsInDemo) return;

            string content = "RequestDatabase:" + dieserAnwender.Name + ";";
            // The file name follows "0_<name>_yyyyMMdd.new", so every request on the same day uses
            // the same name. The content is "RequestDatabase:<name>;".
            var fileName = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"),
                "0_" + dieserAnwender.Name + "_" +
                DateTime.Today.ToString("yyyyMMdd") + ".new");

		    LorleVel.MhFunctions.SaveToFile(content, fileName, null);
        }

		/// <summary>
		///     Es werden die Datenbank-Versionen der mobilen Anwender geprüft.
		///     Es wird die Datenbank vom Server angefordert, falls die Datenbank der mobilen Anwender zu alt ist.
		/// </summary>
		private void CheckDbVersion()
        {
            var listOfDbVersion = new RecordList<RecordKennung>();
            (listOfDbVersion).Clear();
            var tableDescription = tableDefinition.GetTableDescription("OPTIONSDBVERSION");
            DbConn.QuickFill(tableDescription, listOfDbVersion);
            // An empty version table and a version below 3.3.0 both lead to a request for the
            // current user. Only the Name of the first row is compared.
            if ((listOfDbVersion).Count == 0)
            {
                RequestDatabase(DevInfo.DbLoader.DieserAnwender);
                return;
            }
            if (MhFunctions.GetVersionNumber(listOfDbVersion[0].Name) < MhFunctions.GetVersionNumber("3.3.0"))
            {
                RequestDatabase(DevInfo.DbLoader.DieserAnwender);
                return;
            }
        }
	}
}
