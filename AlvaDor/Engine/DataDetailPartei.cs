/*
 * Manages the parties of the object of the current master record, with the same lazy loading, edit
 * record and save flow as the other table-backed details. Besides the master record, PrepareKey
 * can receive a known resident whose address prefills new parties, and ClearList forgets it again.
 * When a party record is posted, its linked person record is saved first within the same
 * transaction and stored back on the party before the base posting runs. New parties get an Id, a
 * running number and a Wgsnr in the ItemAdded handler.
 */
namespace AlvaDor.Engine
{
    using System.Collections;
    using System.Collections.Generic;
    using LorleVel;
    using ValreVio;
    using QuaneNo.Records;
    using MeldaVex.DBConnection;
    using MeldaVex.DBLoader;
    using JALVORO.Engine;

    public class DataDetailPartei : DataDetailTable, IDetail<RecordPartei>, IDetailEdit<RecordPartei>
    {
        #region Event declaration and invoker
        #endregion

        #region Private constants
        /// <summary>
        /// Static, so saves and deletes of every instance of this class post one at a time.
        /// </summary>
        private static readonly object ThisLock = new object();

        #endregion

        #region Private members
        private readonly RecordList<RecordPartei> parteien;
        private readonly TableCollection tableDefinition;
        private RecordPartei editRecord;
        private bool isNew;
        
        /// <summary>
        /// Set only through the two-argument PrepareKey and cleared by ClearList; GetEditRecord
        /// reads it to prefill the address.
        /// </summary>
        private IRecPerson objektBewohner;

        #endregion
        #region Constructor

        public DataDetailPartei(DbController contr)
            : base(contr)
        {
            this.tableDefinition = new TablesPerson((int)this.DevInfo.DbLoader.DbVersion);

            this.PostLog.Name = "Parteien";
            this.parteien = new RecordList<RecordPartei>();
            this.parteien.ItemAdded += this.DoOnParteienAdded;
            this.parteien.PostChanges += this.DoOnPostChanges;
            this.parteien.GetExternalObject += this.DoOnGetExternalObject;
        }
        #endregion

        #region Public properties
        
        public RecordList<RecordPartei> Parteien
        {
	        get {
                if (!this.ListLoaded)
	            {
	                this.Fill();
	            }
	            return this.parteien;
	        }
	    }
        #endregion

        #region Public methods
        public override string GetTableName()
        {
            return "Parteien";
        }

        public IList<RecordPartei> GetDetailList()
        {
            return this.Parteien;
        }

        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);

            // Resetting the edit record makes the next GetEditRecord build a new party.
            this.editRecord = null;
        }

        public void PrepareKey(IRecMaster recListe, IRecPerson bewohner)
        {
            // Runs the override first, which clears the edit record, and only then keeps the
            // resident.
            this.PrepareKey(recListe);
            this.objektBewohner = bewohner;
        }

        public override void ClearList()
        {
            base.ClearList();
            this.objektBewohner = null;
        }

        protected override bool InternalPostRecord(IDataTransaction trans, IRecBase record)
        {
            var recPartei = record as RecordPartei;

            if (recPartei != null)
            {
                // A new person detail is created for each posted party and saves within the
                // caller's transaction.
                var person = new DataDetailPerson(this.Controller);

                // The callback gives the person the party's own data and the party's Id. The
                // returned person replaces the party's reference before the party itself is
                // posted.
                recPartei.Person = person.SavePerson(trans, recPartei.Person, recordPerson =>
                {
                    recordPerson.CopyPerson(recPartei);
                    recordPerson.Id = recPartei.Id;
                });
            }

            return base.InternalPostRecord(trans, record);
        }

        private void DoOnParteienAdded(object sender, GenericItemEventArgs<RecordPartei> e)
        {
            e.Item.Objekt = this.MasterRecord.Objekt;

            e.Item.UpdateState = RecordBase.UpdateStates.New;
            // Always draws a new Id, so the Id given in GetEditRecord is replaced when SaveRecord
            // adds the record.
            e.Item.Id = this.GetNextId(null);

            // A running number of null or 0 counts as unset and becomes one more than the current
            // party count.
            if (e.Item.Lfdnr == null || e.Item.Lfdnr == 0)
            {
                e.Item.Lfdnr = (short)(this.Parteien.Count + 1);
            }

            if (string.IsNullOrEmpty(e.Item.Wgsnr))
            {
                // Defaults Wgsnr to the running number as text, so 3 becomes "3".
                e.Item.Wgsnr = e.Item.Lfdnr.ToString();
            }


            e.Item.Table = this.tableDefinition.GetTableDescription("PARTEI");
        }

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            this.InvokeGetExternalObject(sender, e);
        }

        /// <summary>
        /// Liefert die gesamte Parteienliste.
        /// </summary>
        protected override IList GetRecordList()
        {
            if (!this.ListLoaded)
            {
                this.Fill();
            }
            return this.parteien;
        }

        /// <summary>
        /// Liefert alle Parteien eines Objekts.
        /// </summary>
        protected override void Fill()
        {
            base.Fill();

            //Recordlist löschen
            this.parteien.Clear();
            if (this.MasterRecord == null)
            {
                return;
            }

            TableDescription td = this.tableDefinition.GetTableDescription("PARTEI");
            // Parties are selected only by the object of the master record.
            td.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;

            this.DbConn.QuickFill(td, this.parteien);
        }

        public bool ContainsRelevantRecord(int? qualifier)
        {
            // The qualifier is ignored; the result is true as soon as one party exists, and
            // reading Parteien may load the list first.
            return this.Parteien.Count > 0;
        }
        
		public PostLog DeleteRecord(RecordBase record)
        {
            if (record != null)
            {
                // Only marks the party as deleted; the RecordPartei overload also posts and raises
                // the data change.
                this.parteien.Delete((RecordPartei)record);
            }

            return this.PostLog;
        }

        /// <summary>
        /// Setzt die aktuelle Partei
        /// </summary>
        /// <param name="rec">Aktueller Datensatz</param>
        public void SetEditRecord(RecordPartei rec = null)
        {
            this.editRecord = rec;
        }

        /// <summary>
        /// Liefert die momentan ausgewählte Partei
        /// </summary>
		/// <returns>Aktueller Datensatz</returns>
        public RecordPartei GetEditRecord()
        {
            // isNew is decided here and used by SaveRecord, so this must be called before saving.
            // A party still in New state is discarded and rebuilt.
            this.isNew = this.editRecord == null || this.editRecord.UpdateState == RecordBase.UpdateStates.New;
            if (this.isNew)
            {
                //Neuen Editrecord anlegen
                this.editRecord = new RecordPartei { Objekt = this.MasterRecord.Objekt };

                this.editRecord.UpdateState = RecordBase.UpdateStates.New;
                this.editRecord.Id = this.GetNextId(null);


                this.editRecord.Table = this.tableDefinition.GetTableDescription("PARTEI");

                // Without a known resident, the new party gets no preset address fields.
                if (this.objektBewohner != null)
                {
                    // Bisher bekannten Ersten Bewohner kopieren
                    this.editRecord.Plz = this.objektBewohner.Plz;
                    this.editRecord.Strasse = this.objektBewohner.Strasse;
                    this.editRecord.Hausnr = this.objektBewohner.Hausnr;
                    this.editRecord.Ort = this.objektBewohner.Ort;
                    this.editRecord.Adresse = this.objektBewohner.Adresse;
                    this.editRecord.OrtId = this.objektBewohner.OrtId;
                }
            }

            return this.editRecord;
        }

        /// <summary>
        /// Speichert die Parteidaten
        /// </summary>
        /// <param name="rec">Änderungsdatensatz</param>
        public int? SaveRecord(RecordPartei rec)
        {
            // Copies rec into the edit record, so the listed instance stays separate from the
            // caller's object.
            this.editRecord.CopyFrom(rec);

            if (this.isNew)
            {
                // Adding goes through the Parteien property, which loads the list first if needed,
                // and the added record then gets its defaults in DoOnParteienAdded.
                this.Parteien.Add(this.editRecord);

            }

            lock (ThisLock)
            {
                this.Post(null);
            }

            //InfoMessage
            this.InvokeDataChange(DataChangeType.Partei, rec);

            // Returns the Id set during the add, or the existing one when an already saved party
            // was edited.
            return this.editRecord.Id;
        }


        /// <summary>
        /// Löscht den übergebenen Datensatz.
        /// </summary>
        /// <param name="rec">Datensatz</param>
        public PostLog DeleteRecord(RecordPartei rec)
        {
            if (rec != null)
            {
                // Deleting through the property loads the list first if it is not yet loaded.
                this.Parteien.Delete(rec);
            }

            lock (ThisLock)
            {
                this.Post(null);
            }

            //InfoMessage
            this.InvokeDataChange(DataChangeType.Partei, rec);

            return this.PostLog;
        }

        /// <summary>
        /// Postet die Parteien-Tabelle
        /// </summary>
        /// <param name="transaction">Datenbank-Transaktion</param>
        protected override void PostTable(IDataTransaction transaction)
        {
            // Writes the pending changes of the party list within the given transaction.
            this.parteien.Post(transaction, false);
        }

        #endregion
        
        /// <summary>
        /// Forwards interface subscriptions to the inherited OnDataChange event.
        /// </summary>
        event DataChangeEventHandler IDetail<RecordPartei>.OnDataChange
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
