/*
 * Manages the notes attached to the object of the current master record: loading them, tracking
 * one note being edited, and saving or deleting through the posting of the base table class. The
 * list loads lazily on first access. Each record added to it is stamped with object, creation
 * time, key and an Id by the ItemAdded handler. Editing follows a fixed order: GetEditRecord
 * decides whether the edit is new, then SaveRecord copies the changes in, adds the note if it is
 * new, posts and raises a data change event.
 */
namespace AlvaDor.Engine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using AlvaDor.Engine.Tables;
    using LorleVel;
    using ValreVio;
    using QuaneNo.Records;
    using MeldaVex.DBConnection;
    using MeldaVex.DBLoader;

    public class DataDetailNotiz : DataDetailTable, IDetail<RecordNotiz>, IDetailEdit<RecordNotiz>
    {
        #region Private constants
        /// <summary>
        /// Static, so the saves and deletes of every instance of this class post one at a time.
        /// </summary>
        private static readonly object ThisLock = new object();

        #endregion

        #region Private members
        private readonly RecordList<RecordNotiz> notizen;
        private readonly TableCollection tableDefinition;
        private RecordNotiz editRecord;
        private RecordList<RecordKennung> zustaendige;
        private bool isNew;

        #endregion
        #region Constructor

        public DataDetailNotiz(DbController contr)
            : base(contr)
        {
            this.tableDefinition = new TablesNotizen();

            this.PostLog.Name = "Notizen";
            this.notizen = new RecordList<RecordNotiz>();
            // Each Add goes through DoOnNotizAdded, which is where new notes get their defaults
            // and Id.
            this.notizen.ItemAdded += this.DoOnNotizAdded;
            this.notizen.PostChanges += this.DoOnPostChanges;
        }
        #endregion

        #region Public properties

        public RecordList<RecordKennung> Zustaendige
        {
            get {
                if (this.zustaendige == null)
                {
                    this.zustaendige = new RecordList<RecordKennung>();
                    // Queried once on first access and then cached for the lifetime of this
                    // instance.
                    this.DbConn.QuickFill(this.tableDefinition.GetTableDescription("ZUSTAENDIGE"), this.zustaendige);
                }
                return this.zustaendige;
            }
        }

        public IList<RecordNotiz> Notizen
        {
            get {
                if (!this.ListLoaded)
                {
                    this.Fill();
                }
                return this.notizen;
            }
        }
        #endregion

        #region Public methods
        public override string GetTableName()
        {
            return "Notizen";
        }

        public IList<RecordNotiz> GetDetailList()
        {
            return this.Notizen;
        }

        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);

            // Dropping the edit record makes the next GetEditRecord start a fresh note for the new
            // master record.
            this.editRecord = null;
        }

        private void DoOnNotizAdded(object sender, GenericItemEventArgs<RecordNotiz> e)
        {
            e.Item.Objekt = this.MasterRecord.Objekt;
            e.Item.Erstelldatum = DateTime.Now;
            e.Item.Mobile = "J";
            e.Item.Datensatz = this.MasterRecord.GetKeyId();
            e.Item.Typ = 200002;

            e.Item.UpdateState = RecordBase.UpdateStates.New;
            // An Id already set on the note is kept; only notes without one draw the next Id.
            if (!e.Item.Id.HasValue)
            {
                e.Item.Id = this.GetNextId(null);
            }

            e.Item.Table = this.tableDefinition.GetTableDescription("NOTIZEN");
        }

        /// <summary>
        /// Liefert die gesamte Notizenliste.
        /// </summary>
        protected override IList GetRecordList()
        {
            if (!this.ListLoaded)
            {
                this.Fill();
            }
            return this.notizen;
        }

        /// <summary>
        /// Liefert alle Notizen eines Objekts.
        /// </summary>
        protected override void Fill()
        {
            base.Fill();

            //Recordlist löschen
            this.notizen.Clear();
            if (this.MasterRecord == null)
            {
                return;
            }

            // Below database version 30216 no notes are read, and the list stays empty.
            if ((int)this.DevInfo.DbLoader.DbVersion < 30216)
            {
                return;
            }

            TableDescription td = this.tableDefinition.GetTableDescription("NOTIZEN");
            // Acknowledged notes are filtered out in the SQL condition unless the Android setting
            // asks for them.
            if (!DevInfo.Config.AndroidSettings.QuittierteNotizen)
            {
                td.SqlCondition += " AND Quittiert<>'J'";
            }

            td.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;

            this.DbConn.QuickFill(td, this.notizen);
        }

        public bool ContainsRelevantRecord(int? qualifier = null)
        {
            // The qualifier is ignored. A note counts when it is not acknowledged and its warning
            // date is missing or not later than midnight today, so a warning date of tomorrow, or
            // one later today, does not count.
            return this.Notizen.Any(p => !p.Quittiert && (!p.Warndatum.HasValue || p.Warndatum <= DateTime.Today));
        }

        public PostLog DeleteRecord(RecordBase record)
        {
            if (record != null)
            {
                // Only marks the note as deleted in the list; unlike the RecordNotiz overload it
                // neither posts nor raises a data change.
                this.notizen.Delete((RecordNotiz)record);
            }

            return this.PostLog;
        }

        /// <summary>
        /// Setzt die aktuelle Notiz
        /// </summary>
        /// <param name="rec">Aktueller Datensatz</param>
        public void SetEditRecord(RecordNotiz rec = null)
        {
            this.editRecord = rec;
        }

        /// <summary>
        /// Liefert die momentan ausgewählte Notiz
        /// </summary>
        /// <returns>Aktueller Datensatz</returns>
        public RecordNotiz GetEditRecord()
        {
            // The isNew flag set here is read by SaveRecord, so GetEditRecord must run before
            // SaveRecord for a new note to be added. An already saved note stays the edit record,
            // while one still in New state is replaced by a fresh record.
            this.isNew = this.editRecord == null || this.editRecord.UpdateState == RecordBase.UpdateStates.New;
            if (this.isNew)
            {
                //Neuen Editrecord anlegen
                this.editRecord = new RecordNotiz
                {
                    Objekt = this.MasterRecord.Objekt,
                    Erstelldatum = DateTime.Now,
                    Warndatum = null,
                    Tabelle = 100001,
                    Quittiert = false
                };

                this.editRecord.UpdateState = RecordBase.UpdateStates.New;
            }

            return this.editRecord;
        }

        /// <summary>
        /// Speichert die Notiz
        /// </summary>
        /// <param name="rec">Änderungsdatensatz</param>
        public int? SaveRecord(RecordNotiz rec)
        {
            // Changes are copied into the edit record instead of storing rec itself, so the
            // caller's object stays separate from the listed one.
            this.editRecord.CopyFrom(rec);

            if (this.isNew)
            {
                // Adding runs DoOnNotizAdded, which sets object, date, key, type and Id before the
                // post.
                this.notizen.Add(this.editRecord);
            }

            lock (ThisLock)
            {
                this.Post(null);
            }

            //InfoMessage
            this.InvokeDataChange(DataChangeType.Notiz, rec);

            // Returns the Id assigned during the add, or the existing one when an already saved
            // note was edited.
            return this.editRecord.Id;
        }

        /// <summary>
        /// Löscht den übergebenen Datensatz.
        /// </summary>
        /// <param name="rec">Datensatz</param>
        public PostLog DeleteRecord(RecordNotiz rec)
        {
            if (rec != null)
            {
                this.notizen.Delete(rec);
            }

            lock (ThisLock)
            {
                this.Post(null);
            }

            //InfoMessage
            this.InvokeDataChange(DataChangeType.Notiz, rec);

            return this.PostLog;
        }

        /// <summary>
        /// Postet die Notizen-Tabelle
        /// </summary>
        /// <param name="transaction">Datenbank-Transaktion</param>
        protected override void PostTable(IDataTransaction transaction)
        {
            // Writes the pending changes of the note list within the given transaction.
            this.notizen.Post(transaction, false);
        }

        #endregion

        /// <summary>
        /// Forwards interface subscriptions to the inherited OnDataChange event.
        /// </summary>
        event DataChangeEventHandler IDetail<RecordNotiz>.OnDataChange
        {
            add
            {
                this.OnDataChange += value;
            }
            remove
            {
                this.OnDataChange -= value;
            }
        }
    }
}
