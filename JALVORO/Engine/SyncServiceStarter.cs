/*
 * Runs synchronization passes through one SyncTaskExecuter built from the DbController given to
 * the constructor. Start repeats passes until one reports no more work, Stop is called, or a pass
 * limit is reached. AddSyncTask queues a task and runs a single pass at once.
 */
using System;

using LorleVel;
using WNCClassLibrary;
using RalbeDor;
using MeldaVex.DBLoader;
using JALVORO.Engine.SyncHandler;

namespace JALVORO.Engine
{
    public class SyncServiceStarter: SyncServiceBase
    {
        private Boolean stopped;
        /// <summary>
        /// Created once in the constructor. Every pass, the stop request and the RedoSync check go
        /// through this executer.
        /// </summary>
        internal SyncTaskExecuter Sync { get; }

        public SyncServiceStarter(DbController ctrl): base(ctrl)
            {
            Sync = new SyncTaskExecuter(ctrl);
            }

        protected Boolean Stopped { get { return stopped; } }

        /// <summary>
        /// When restart is true, a restart task runs before the loop starts. The service state is
        /// reported before and after the whole run.
        /// </summary>
        public void Start(Boolean  restart)
        {
            Int32 i = 0;
            stopped = false;
            Ctrl.InvokeNotifyChange(itemToChange.serviceState, "Sync gestartet");

            if (restart) Sync.Execute(new SyncTask(SyncTaskType.restart));
            do
                {
                // The stop flag is checked only before each pass, so a pass that is already
                // running is halted only through Sync.Stop.
                if (Stopped || !StartSync()) break;
                }
            while (i++ < (Sync.SyncState.RedoSync? 300: 10));
            Ctrl.InvokeNotifyChange(itemToChange.serviceState, "Sync ruhend");
            }

        virtual public void Stop()
            {
            // The flag ends Start's loop at its next check, and Sync.Stop passes the request on to
            // the executer.
            stopped = true;
            Sync.Stop();
            }

        public void AddSyncTask(SyncTask syncTask)
            {
            Sync.AddSyncTask(syncTask);
            // The result of this pass is ignored, so a task added while no loop is running gets
            // exactly one pass here.
            StartSync();
            }
        
        virtual protected Boolean StartSync()
            {
            return Sync.Synchronize();
            }
        }
  }
