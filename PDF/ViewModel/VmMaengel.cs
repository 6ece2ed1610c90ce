using System;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace PDF.ViewModel
{
    /// <summary>
    /// ViewModel zum Bearbeiten eines Mangels des Objekts: der neue aus dem Mängelkatalog (NewMangel) oder der, den der
    /// Controller zum Bearbeiten übergibt (PrepareCurrentMangel); Post schreibt ihn in die Tabelle der Mängel
    /// </summary>
    public class VmMaengel : ViewModelBase
    {
        public VmMaengel(DbController ctrl) : base(ctrl)
        {
        }

        protected DbController Controller => Ctrl as DbController;

        public PMangel CurrentMangel { get; private set; }

        /// <summary>ein neuer Mangel des Objekts, das der Controller bearbeitet, erfasst heute</summary>
        public void NewMangel(PMangel mangel)
        {
            // The table object is built for the loader's DbVersion, so the Mangel uses the column
            // layout of the connected database.
            mangel.Table = TableFactoryPdf.GetTableObjMangel(Controller.DevInfo.DbLoader.DbVersion);
            mangel.Objekt = Controller.Objekt;
            mangel.Erstelldatum = DateTime.Today;
            // State Inserted is what makes Post give this Mangel a new Id.
            mangel.UpdateState = RecordBase.UpdateStates.Inserted;
            CurrentMangel = mangel;
        }

        /// <summary>übergibt der Controller einen Mangel (ExchangeObject), wird er bearbeitet: true, dann ist er der aktuelle</summary>
        public bool PrepareCurrentMangel()
        {
            // Anything other than a PMangel, null included, leaves CurrentMangel unchanged and
            // returns false.
            if (!(Ctrl.ExchangeObject is PMangel mangel))
                return false;
            CurrentMangel = mangel;
            return true;
        }

        /// <summary>schreibt den Mangel; ein neuer bekommt seine Id; misslingt es, sagt die Ausnahme warum</summary>
        public void Post()
        {
            // Precondition: NewMangel or a successful PrepareCurrentMangel has run; until then
            // CurrentMangel is null.
            var mangel = CurrentMangel;
            using (var connection = Controller.DbConnection.OpenDataConnection())
            using (var trans = connection.GetDataTransaction(false))
            {
                // The Id is drawn inside the same transaction. A Mangel that already has one keeps
                // it, so a second Post after a failure draws no new Id.
                if (mangel.UpdateState == RecordBase.UpdateStates.Inserted && mangel.Id == null)
                    mangel.Id = Controller.DevInfo.DbLoader.GetNextId(trans);
                // Commit is tried only if PostUpdates succeeded; either failure rolls back.
                if (!trans.PostUpdates(mangel.Table, mangel) || !trans.Commit())
                {
                    // Uses a fixed text when the transaction recorded no exception.
                    var error = trans.LastException?.Message ?? "Der Mangel konnte nicht gespeichert werden";
                    trans.Rollback();
                    throw new Exception(error);
                }
            }
        }
    }
}
