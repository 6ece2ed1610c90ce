/*
 * Runs sync tasks from a FIFO queue, offering each task to a list of handlers: the executer itself
 * first, then each data module that could be loaded. Synchronize fills the queue from a fixed
 * order of task ids, filtered by device role and per-task intervals, and then drains it. Handlers
 * may add tasks while the queue drains. A handled task updates its interval's LastSync, and a
 * handler's redo request ends that task and makes Synchronize return true.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using LorleVel;
using RalbeDor;
using BraneRa;
using MeldaVex.DBLoader;

namespace JALVORO.Engine.SyncHandler
{
	/// <summary>
	/// Führt die Sync-Tasks der Warteschlange aus
	/// </summary>
	public class SyncTaskExecuter : SyncBase
	{
		/// <summary>
		/// Created on first access through SyncQueue. It is set back to null when a run is
		/// cancelled, which drops the remaining tasks.
		/// </summary>
		private ConcurrentQueue<SyncTask> syncQueue;
		private readonly List<SyncBase> syncHandlerList = new List<SyncBase>();
		/// <summary>
		/// Tasks with an entry here are filtered by EnqueueTask, and tasks without one are queued
		/// on every run.
		/// </summary>
		private readonly List<SyncIntervall> syncIntervalls = new List<SyncIntervall>();

		public SyncTaskExecuter(ControllerBase cont) :
			base(cont)
		{
			LoadSyncHandler();
			LoadSyncIntervall();
			syncQueue = null;
		}

		public ConcurrentQueue<SyncTask> SyncQueue
		{
			get
			{
				return syncQueue ?? (syncQueue = new ConcurrentQueue<SyncTask>());
			}
		}

		public void AddSyncTask(SyncTask syncTask)
		{
			SyncQueue.Enqueue(syncTask);
		}

		/// <summary>
		/// Handlers are tried in list order, and only the first one that accepts the task counts;
		/// if none accepts it, nothing changes. With ResetLastSync, LastSync gets today's midnight
		/// instead of the current time, which makes the task due on the next run (see EnqueueTask).
		/// </summary>
		public void Execute(SyncTask syncTask)
		{
			foreach (var syncHandler in syncHandlerList)
			{
				if (syncHandler.Execute(this, syncTask))
				{
					SyncState.WorkDone = syncHandler.SyncState.WorkDone;
					var syncIntervall = syncIntervalls.FirstOrDefault(p => p.TaskId == syncTask.TaskId);
					if (syncIntervall != null) syncIntervall.LastSync = syncHandler.SyncState.ResetLastSync ? DateTime.Today : DateTime.Now;
					if (syncHandler.SyncState.RedoSync)
					{
						SyncState.RedoSync = true;
						return;
					}
					break;
				}
			}
		}

		/// <summary>
		/// führt den Synchronisationsprozess aus
		/// </summary>
		public bool Synchronize()
		{
			LoadTaskList();

			ExecuteTaskQueue();

			return SyncState.RedoSync;
		}

		public override void Stop()
		{
			base.Stop();

			foreach (var sync in syncHandlerList)
			{
				// The executer is in its own list, so calling Stop on it here would recurse
				// without end.
				if (sync != this) sync.Stop();
			}

		}

		protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
		{
			// Task 1 sets every interval's LastSync to midnight today, so every interval task with
			// a positive interval is due again on the next LoadTaskList.
			if (syncTask.TaskId == 1)
			{
				foreach (var intervall in syncIntervalls)
				{
					intervall.LastSync = DateTime.Today;
				}
				SyncState.WorkDone = true;
				return true;
			}

			return false;
		}

		private void ExecuteTaskQueue()
		{
			try
			{
				// Reset for each run, so Synchronize reports only redo requests from this pass.
				SyncState.RedoSync = false;

				// Tasks added by handlers during the loop are picked up in the same pass.
				while (SyncQueue.TryDequeue(out var taskToHandle))
				{
					Ctrl.DoEvents();

					if (Stopped)
					{
						Sh.SendApplicationInfoMsg(this, new StatusChangedEventArgs
						{
							MessId = 2004,
							Message = "Sync abgebrochen"
						});
						syncQueue = null;
						break;
					}

					Sh.SendProgressMsg(this, new StatusChangedEventArgs
					{
						MessId = 1053,
						WorkFlowKey = taskToHandle.TaskId.ToString()
					});
					Execute(taskToHandle);
				}

				Sh.SendProgressMsg(this,
					new StatusChangedEventArgs
					{
						MessId = 2001,
						Message = "Sync ruhend"
					});

			}
			catch (Exception ob)
			{
				// An exception ends the pass, leaves the remaining tasks queued and skips the idle
				// message.
				var mlog = SingletonProvider<ErrorCollector>.Instance;
				mlog.Add(ob, DalnoNor.MessageStatus.Error);
			}
		}

		/// <summary>
		/// The order of the EnqueueTask calls is the order in which the tasks run.
		/// </summary>
		private void LoadTaskList()
		{
			lock (SyncQueue)
			{
				EnqueueTask(2, null);

				if (DevInfo.Config.IsPc)
				{
					EnqueueTask(4, null);
				}

				if (DevInfo.IsServer)
				{
					EnqueueTask(6, null);
				}
				EnqueueTask(7, null);
				if (DevInfo.IsServer)
				{
					EnqueueTask(8, null);
				}
				EnqueueTask(9, null);
				EnqueueTask(10, null);

				if (DevInfo.Config.IsPc)
				{
					EnqueueTask(12, null);
					EnqueueTask(13, null);
					EnqueueTask(14, null);
				}
				else
				{
					EnqueueTask(70, null);
				}
				EnqueueTask(15, null);
				EnqueueTask(16, null);
				EnqueueTask(17, null);
				EnqueueTask(18, null);
				EnqueueTask(19, null);

				if (DevInfo.IsServer)
				{
					// Task 20 is the only one given a parameter, the current user from DbLoader.
					EnqueueTask(20, DevInfo.DbLoader.DieserAnwender);
					EnqueueTask(21, null);
					EnqueueTask(22, null);
				}

				if (!DevInfo.Config.IsPc)
				{
					EnqueueTask(23, null);
				}
			}
		}

		/// <summary>
		/// Without an interval entry the task is always queued. A negative interval queues it once
		/// per executer instance and then sets Done. A positive interval queues it when LastSync
		/// has hour 0 (for example today's midnight) or when LastSync plus the interval has passed;
		/// after a sync at 09:30 with 120 minutes, the task is due from 11:30. An interval of 0
		/// never queues the task here.
		/// </summary>
		private void EnqueueTask(int taskId, object parameter)
		{
			var intervall = syncIntervalls.FirstOrDefault(p => p.TaskId == taskId);
			if (intervall == null)
			{
				SyncQueue.Enqueue(new SyncTask(taskId, parameter));
			}
			else
			{
				if (intervall.MinutesIntervall < 0 && !intervall.Done)
				{
					SyncQueue.Enqueue(new SyncTask(taskId, parameter));
					intervall.Done = true;
				}
				else if (intervall.MinutesIntervall > 0)
				{
					if (intervall.LastSync.Hour == 0 ||
						intervall.LastSync.AddMinutes(intervall.MinutesIntervall) < DateTime.Now)
					{
						SyncQueue.Enqueue(new SyncTask(taskId, parameter));
					}
				}
			}
		}

		private void LoadSyncIntervall()
		{
			syncIntervalls.Add(new SyncIntervall(2, 0));
			syncIntervalls.Add(new SyncIntervall(4, 0));


			syncIntervalls.Add(new SyncIntervall(6, 10 * 60));
			syncIntervalls.Add(new SyncIntervall(7, 10 * 60));
			syncIntervalls.Add(new SyncIntervall(8, 10 * 60));

			syncIntervalls.Add(new SyncIntervall(9, 01 * 60));
			syncIntervalls.Add(new SyncIntervall(10, 01 * 60));

			syncIntervalls.Add(new SyncIntervall(16, 120));
			syncIntervalls.Add(new SyncIntervall(23, 60));
			// The entry for task 70 exists only on non-PC devices, where LoadTaskList also queues
			// that task.
			if (!DevInfo.Config.IsPc) syncIntervalls.Add(new SyncIntervall(70, -1));
		}

		private void LoadSyncHandler()
		{
			// A module that is missing or not a SyncBase comes back null from the cast and is left
			// out.
			void AddSyncHandler(SyncBase syncHandler)
			{
				if (syncHandler != null) syncHandlerList.Add(syncHandler);
			}

			AddSyncHandler(this);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncApplyChanges") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncBroadcaster") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncCleanup") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncCommunicator") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncDbFileHandler") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncDbPrepare") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncLogExchange") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncPdfHandler") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncWriteLogFiles") as SyncBase);
			AddSyncHandler(Ctrl.DataProvider.GetDataModul("SyncUpdater") as SyncBase);
		}
	}
}
