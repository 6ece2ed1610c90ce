/*
 * Base for detail tables bound to a master record. It keeps the master, tracks whether the record
 * list is loaded, and posts changes either in the caller's transaction or in one it opens itself.
 * Subclasses supply GetRecordList, Fill and PostTable. Their list getters call Fill while
 * ListLoaded is false, and only this base Fill sets the flag, so overrides must call it.
 */
using System;
using System.Collections;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
    public abstract class DataDetailTable : DataModulBase
    {
        private IRecMaster masterRecord;
        /// <summary>
        /// False means the next list access reloads; PrepareKey and ClearList set it back to false.
        /// </summary>
        private bool listLoaded;

        #region WriteDataTable

        protected abstract void PostTable(IDataTransaction trans);

        #endregion

        protected DataDetailTable(DbController contr)
            : base(contr)
        {
        }

        protected IRecMaster MasterRecord
        {
            get { return masterRecord; }
        }

        protected bool ListLoaded
        {
            get { return listLoaded; }
        }

        public IList RecordList
        {
            get { return GetRecordList(); }
        }

        public PostLog Post(IDataTransaction transaction = null)
        {
            PreparePost();

            // Without a caller transaction, a connection and a transaction are opened just for
            // this post and disposed afterwards.
            if (transaction == null)
            {
                using (IDataConnection conn = DbConn.OpenDataConnection())
                {
                    using (IDataTransaction trans = conn.GetDataTransaction(false))
                    {
                        PostTable(trans);
                    }
                }
            }
            else
            {
                PostTable(transaction);
            }

            return PostLog;
        }

        public event GetObjectEventHandler GetExternalObject;

        protected void InvokeGetExternalObject(object sender, GetObjectEventArgs e)
        {
            GetObjectEventHandler handler = GetExternalObject;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #region

        public void Open()
        {
            Fill();
        }

        public virtual void ClearList()
        {
            // Setting the flag first keeps a subclass getter from running Fill only to have the
            // list cleared; resetting it makes the next access reload.
            listLoaded = true;
            RecordList.Clear();
            listLoaded = false;
        }

        #endregion

        protected void PreparePost()
        {
            PostLog.Clear();
        }

        protected virtual IList GetRecordList()
        {
            // Subclasses that use RecordList, ClearList or PrepareKey must override this.
            throw new NotSupportedException();
        }

        protected virtual void Fill()
        {
            listLoaded = true;
        }

        #region IKeyObserver

        public virtual void PrepareKey(IRecMaster recListe)
        {
            listLoaded = true;
            RecordList.Clear();
            // The master is swapped after the old rows are cleared, and listLoaded is reset so the
            // next access loads rows for the new master.
            masterRecord = recListe;
            listLoaded = false;
        }

        #endregion
    }
}
