namespace JALVORO.Engine.SyncHandler
{
    using System.IO;
    using System.Linq;

    using LorleVel;

    using RalbeDor;

    /// <summary>
    /// Gerät: die vom Büro empfangene Datenbank (SyncLogExchange legt sie als SDF/0_Gerät_*.db ab und setzt CheckDbFile)
    /// wird vor dem Einlesen der Änderungen zur Datenbank des Geräts
    /// </summary>
    public class SyncDbFileHandler : SyncBase
    {
        public SyncDbFileHandler(ControllerBase cont)
            : base(cont)
        {
        }

        protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
        {
            // Runs only on a device, only while CheckDbFile is set, and only for the LOGEXCHANGE
            // task.
            if (syncTask.TaskId != SyncTask.ST_LOGEXCHANGE || this.DevInfo.IsServer || !this.DevInfo.Config.DbParams.CheckDbFile)
                return false;

            var dbFile = new DirectoryInfo(Path.Combine(this.DevInfo.Config.DataPath, "SDF"))
                .GetFiles("0_" + this.DevInfo.Config.DeviceName + "_*.db").OrderBy(p => p.Name).LastOrDefault();
            if (dbFile != null)
            {
                dbFile.MoveTo(this.DevInfo.Config.DbParams.DbFile, true);
                // The database file was replaced, so the configuration is reloaded from it.
                this.DevInfo.LoadConfiguration(this.Controller.DbConnection);
            }

            // The flag is cleared even when no file was found, so the check runs only once.
            this.DevInfo.Config.DbParams.CheckDbFile = false;
            if (this.DevInfo.DbLoader.DieserAnwender != null)
            {
                this.DevInfo.DbLoader.DieserAnwender.Login.CheckDbFile = false;
                this.DevInfo.DbLoader.DieserAnwender.Login.DatabaseInPreparation = false;
            }

            if (dbFile != null)
                this.Controller.InvokeNotifyChange(1002, "Datenbank erfolgreich installiert");

            // die Änderungen des Büros liest SyncLogExchange mit derselben Aufgabe
            return false;
        }
    }
}
