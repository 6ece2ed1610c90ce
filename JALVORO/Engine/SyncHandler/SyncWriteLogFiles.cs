/*
 * Sync handler for the write-log-files task, which picks the writer by device role. A PC client
 * writes log files only for its own user. A PC server writes them for every other active client,
 * reports progress per client and flags an error if any client fails. Other devices use the mobile
 * writer, and Stop is passed on to the PC writer.
 */
using System.Linq;
using ValreVio;
using LorleVel;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.GZip;
using JALVORO.Engine.Helper;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SyncHandler
{
	/// <summary>
	/// Writes new log files for other clients
	/// </summary>
	public class SyncWriteLogFiles : SyncBase
	{
		private readonly WorkerWriteLogFilesPc logFileWriter;

		public SyncWriteLogFiles(ControllerBase cont) : base(cont)
		{
			logFileWriter = new WorkerWriteLogFilesPc(Controller);
		}

		public override void Stop()
        {
            base.Stop();
            logFileWriter.Stop();
        }

        protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
		{
			// Any other task is declined so the executer can try the next handler.
			if (syncTask.TaskId != SyncTask.ST_WRITELOGFILES) return false;
					if (DevInfo.Config.IsPc)
					{
					if (!DevInfo.IsServer)
					{
						logFileWriter.WriteLogFiles(DevInfo.DbLoader.DieserAnwender);
						}
					else
                    {
                        var allErrorsCaught = false;
						foreach (var anwender in DevInfo.DbLoader.Anwender.Where(
							p => p.IsActivClient && p != DevInfo.DbLoader.DieserAnwender))
						{
							// Stopping leaves the remaining clients unwritten in this run.
							if (Stopped) break;

							Sh.SendProgressMsg(this,
								new StatusChangedEventArgs
								{
									ClientName = anwender.Name,
									Message = "XML-Datei erstellen ...",
									WorkFlowKey = syncTask.TaskId.ToString()
								});
							// A false result skips the success message. The error flag is set once
							// after the loop, so one failed client does not stop the others.
							if (logFileWriter.WriteLogFiles(anwender))
							{
								Sh.SendProgressMsg(this,
									new StatusChangedEventArgs
									{
										ClientName = anwender.Name,
										Message = "XML-Datei erstellt",
										WorkFlowKey = syncTask.TaskId.ToString()
									});
							}
						    else
						    {
						        if (DevInfo.IsServer)
						        {
						            allErrorsCaught = true;
						        }
						    }
						}

					    if (allErrorsCaught)
					    {
					        SyncState.Error = true;
					    }
					}
					}
					else
					{
						var mobileLogFileWriter = new WorkerWriteLogFilesMobile(Controller);
						mobileLogFileWriter.WriteMobileLogFiles();
					}
					// The task counts as handled in every branch, whether writing succeeded or
					// not.
					return true;
		}
	}
}
