/*
 * Supplies the shared run pattern for sync handlers: Execute resets the SyncState flags, records
 * the task id and hands over to the subclass's InternalExecute. Exceptions from that call are
 * logged and turned into false. SyncState carries result flags back to the caller, and Stop sets a
 * flag that subclasses poll through Stopped.
 */
namespace JALVORO.Engine.SyncHandler
{
    using System;
    using System.Xml.Serialization;

    using BraneRa;

    using LorleVel;

    using QuaneNo;
    using ValreVio;

    using RalbeDor;

    using MeldaVex.DBLoader;

    public class SyncState
    {
        public int TaskId { get; set; }

        public bool WorkDone { get; set; }

        public bool RedoSync { get; set; }

        public bool Error { get; set; }

        public bool ResetLastSync { get; set; }
    }

    public abstract class SyncBase : CtrlBaseModul
    {
        private StatusEventHandler sh;
        private bool stopped;
        public SyncState SyncState { get; } = new SyncState();
        
        protected SyncBase(ControllerBase cont)
            : base(cont)
        {
        }

        protected bool Stopped => this.stopped;
        protected DbController Controller => this.Ctrl as DbController;
        protected IDevInfo DevInfo => this.Controller?.DevInfo;

        /// <summary>
        /// Looked up from the data provider on first use and cached; a null result is looked up
        /// again on the next access.
        /// </summary>
        protected StatusEventHandler Sh => this.sh ??= this.Ctrl.DataProvider.GetDataModul("StatusEventHandler") as StatusEventHandler;

        public bool Execute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
        {
            // Cleared on every call, so a Stop issued before Execute has no effect.
            this.stopped = false;
            try
            {
                // The flags are reset only when this handler is not itself the executer passed in;
                // when it is, earlier results are kept.
                if (this != taskExecuter)
                {
                    this.SyncState.WorkDone = false;
                    this.SyncState.Error = false;
                    this.SyncState.RedoSync = false;
                    this.SyncState.ResetLastSync = false;
                }
                this.SyncState.TaskId = syncTask.TaskId;
                return this.InternalExecute(taskExecuter, syncTask);
            }
            catch (Exception ex)
            {
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                return false;
            }
        }

        protected abstract bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask);

        public virtual void Stop()
        {
            this.stopped = true;
        }
    }
}
