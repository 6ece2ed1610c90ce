/*
 * Base for data modules that follow controller change notifications. The constructor subscribes to
 * the controller, and the handler maps known change ids to the overridable ReloadTables and
 * SystemTableChanged hooks. InvokeDataChange raises the module's own event and then forwards the
 * same id and parameter to the controller.
 */
using LorleVel;

namespace MeldaVex.DBLoader
{
    public class DataModulBase : DbConnectionBase, IDataModul
    {
        public DataModulBase(DbController cont)
            :
                base(cont)
        {
            cont.OnNotifyChange += ControllerOnNotifyChange;
        }

        public event DataChangeEventHandler OnDataChange;

        public virtual string GetTableName()
        {
            return "";
        }
        

        protected virtual void ControllerOnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            if (e.ChangeId == 3001)
                ReloadTables();
            // SystemTable changed
            if (e.ChangeId == 3002)
            {
                short shortId;
                // A null parameter or one that does not parse as a short skips the hook; for
                // example "12" calls SystemTableChanged(12).
                if (short.TryParse(e.Parameter?.ToString(), out shortId))
                    SystemTableChanged(shortId);
            }
            if (e.ChangeId == 313)
                ReloadTables();
        }

        protected virtual void SystemTableChanged(short? tableId)
        {
        }

        protected virtual void ReloadTables()
        {
        }

        protected void InvokeDataChange(int changeId, object parameter)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from causing a null reference.
            DataChangeEventHandler evt = OnDataChange;
            if (evt != null) evt(this, new DataChangeEventArgs(changeId, parameter));
            Ctrl.InvokeNotifyChange(changeId, parameter);
        }
    }
}
