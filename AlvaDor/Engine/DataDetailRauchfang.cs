/*
 * Manages the chimney records (RecordFang) of the current master record. It loads them lazily from
 * the RAUCHFANG table description, stamps new entries with the master's keys and a fresh id,
 * checks their names, and saves or deletes them through the base Post path. Editing follows a
 * fixed order: GetEditRecord creates or returns the working record and sets isNew. SaveRecord then
 * checks the record, copies the edited values into the working record, adds it if new, posts under
 * a lock and raises DCID_FANGCHANGED. A lazily loaded EINGABE list supplies value choices per
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AlvaDor.Engine.Tables;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
    public class DataDetailRauchfang : DataDetailTable, IDetail<RecordFang>, IDetailEdit<RecordFang>
    {
		/// <summary>
		/// Static, so saves and deletes from every instance of this class post one at a time.
		/// </summary>
		private static readonly object ThisLock = new object();

		/// <summary>
		/// Backing list that Faenge and GetRecordList fill before returning it; CheckRecord and
		/// PostTable use it as it stands.
		/// </summary>
		private readonly RecordList<RecordFang> faenge;
        private readonly TableCollection tableDefinition;

        private RecordFang editRecord;
        /// <summary>
        /// Cached EINGABE rows; null means not loaded yet, and ReloadTables sets it back to null to
        /// force a reload.
        /// </summary>
        private RecordList<RecordEingabe> eingabe;
        /// <summary>
        /// Set by GetEditRecord and read by SaveRecord, so SaveRecord must follow a GetEditRecord
        /// call.
        /// </summary>
        private bool isNew;

        public DataDetailRauchfang(DbController contr)
            : base(contr)
        {
            tableDefinition = new TablesFeuerstaette();
            PostLog.Name = "Rauchfänge";
            faenge = new RecordList<RecordFang>();
            // Every record added to the list is stamped in DoOnFangAdded with the master's keys, a
            // new id and the table description.
            faenge.ItemAdded += DoOnFangAdded;
            faenge.PostChanges += DoOnPostChanges;
            // Requests from records for outside values are passed on to this object's own
            // GetExternalObject event.
            faenge.GetExternalObject += DoOnGetExternalObject;
        }

        public RecordList<RecordEingabe> EingabeListe
        {
            get { return eingabe ?? (eingabe = LoadEingabe()); }
        }

        public RecordList<RecordFang> Faenge
        {
            get
            {
                // Fill sets ListLoaded through the base class, so this getter loads the list at
                // most once per master record.
                if (!ListLoaded)
                {
                    Fill();
                }
                return faenge;
            }
        }

        public override string GetTableName()
        {
            return "Abgasanlagen";
        }

        #region IDetail<RecordFang> Members

        public IList<RecordFang> GetDetailList()
        {
            return Faenge;
        }

        #endregion

        /// <summary>
        /// Suggests the name of the next chimney: the name holding the highest number, with that
        /// number raised by one. Only the first digit run of each name counts, and on a tie the
        /// earlier name is kept. Example: "Fang 3" and "Fang 7" give "Fang 8". Names without
        /// digits, or with numbers too large for int, are skipped; if none remain the result is
        /// "1".
        /// </summary>
        public string GetHighestFangNumber()
        {
            var currentFangWithHighestNumber = "1";
            string currentFangNumberAsString;
            var currentHighestNumber = 0;
            for (var i = 0; i < Faenge.Count; i++)
            {
                currentFangNumberAsString = Regex.Match(Faenge[i].Bezeichnung, @"\d+").Value;
                int currentFangNumber;
                if (!int.TryParse(currentFangNumberAsString, out currentFangNumber)) continue;
                if (currentHighestNumber >= currentFangNumber) continue;
                // The candidate keeps the rest of the name and puts the number plus one where the
                // digit text was.
                currentFangWithHighestNumber = Faenge[i].Bezeichnung.Replace(currentFangNumberAsString, (currentFangNumber + 1).ToString());
                currentHighestNumber = currentFangNumber;
            }
            return currentFangWithHighestNumber;
        }

        private RecordList<RecordEingabe> LoadEingabe()
        {
            eingabe = new RecordList<RecordEingabe>(DbConn, tableDefinition.GetTableDescription("EINGABE"));
            eingabe.Load();
            return eingabe;
        }

        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            // The edit record belongs to the previous master, so it is dropped and GetEditRecord
            // then starts a new one.
            editRecord = null;
        }

        protected sealed override void ReloadTables()
        {
            base.ReloadTables();
            // Clearing the cache makes the next EingabeListe access load EINGABE again.
            eingabe = null;
        }

        public IList<string> Eingabe(short typ)
        {
            // Values come back in list order; a type with no rows gives an empty list.
            var query = EingabeListe.Where(record => record.Typ == typ).Select(record => record.Wert);
            return query.ToList();
        }


        private void DoOnFangAdded(object sender, GenericItemEventArgs<RecordFang> e)
        {
            // Parteiid is copied too, so added records match the PARTEIID filter that Fill uses
            // for sub-appointments.
            e.Item.Objekt = MasterRecord.Objekt;
            e.Item.Parteiid = MasterRecord.Parteiid;
            e.Item.UpdateState = RecordBase.UpdateStates.New;
            e.Item.Id = GetNextId();
            e.Item.Table = tableDefinition.GetTableDescription("RAUCHFANG");
        }

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            InvokeGetExternalObject(sender, e);
        }

        public void CheckRecord(RecordFang rec)
        {
            // Throws for an empty name, and for a new record whose name already appears in the
            // loaded list. The comparison is exact and case-sensitive, and records that are not
            // new skip the duplicate check.
            if (string.IsNullOrEmpty(rec.Bezeichnung))
            {
                throw new Exception("Keine Fangbezeichnung angegeben!");
            }
            if (rec.UpdateState == RecordBase.UpdateStates.New && faenge.FirstOrDefault(p => p.Bezeichnung.Equals(rec.Bezeichnung)) != null)
            {
                throw new Exception("Fangbezeichnung ist bereits vorhanden!");
            }
        }

        #region IDetail<RecordFang> Members

        event DataChangeEventHandler IDetail<RecordFang>.OnDataChange
        {
            add { OnDataChange += value; }
            remove { OnDataChange -= value; }
        }

        public bool ContainsRelevantRecord(int? qualifier)
        {
            // The qualifier is ignored; any loaded chimney counts.
            return Faenge.Count > 0;
        }

        #endregion

        #region IDetailEdit<RecordFang> Members

        public void SetEditRecord(RecordFang rec = null)
        {
            editRecord = rec;
        }

        public RecordFang GetEditRecord()
        {
            // A record still in the New state is replaced as well, so a new record passed to
            // SetEditRecord is rebuilt with a fresh id.
            isNew = editRecord == null || editRecord.UpdateState == RecordBase.UpdateStates.New;
            if (isNew)
            {
                // This record exists only here until SaveRecord adds it to Faenge.
                editRecord = new RecordFang { Objekt = MasterRecord.Objekt };
                editRecord.UpdateState = RecordBase.UpdateStates.New;
                editRecord.Id = GetNextId();
                editRecord.Table = tableDefinition.GetTableDescription("RAUCHFANG");
            }
            return editRecord;
        }

        public int? SaveRecord(RecordFang rec)
        {
            CheckRecord(rec);
            // The values of rec go into editRecord through CopyFrom; editRecord, not rec, is what
            // gets added and whose Id is returned.
            editRecord.CopyFrom(rec);
            if (isNew)
            {
                Faenge.Add(editRecord);
            }
            lock (ThisLock)
            {
                // Post with no transaction clears PostLog and opens its own connection and
                // transaction.
                Post(null);
            }
            InvokeDataChange(UnitTypeDefs.DCID_FANGCHANGED, rec);
            return editRecord.Id;
        }

        public PostLog DeleteRecord(RecordFang rec)
        {
            // A null record deletes nothing, but pending changes are still posted and the change
            // event is still raised.
            if (rec != null)
            {
                Faenge.Delete(rec);
            }
            lock (ThisLock)
            {
                Post(null);
            }
            InvokeDataChange(UnitTypeDefs.DCID_FANGCHANGED, rec);
            // Returns the log filled by Post, so callers can inspect the result.
            return PostLog;
        }

        #endregion

        #region DataDetailTable Members

        protected override void PostTable(IDataTransaction transaction)
        {
            faenge.Post(transaction, false);
        }

        protected override IList GetRecordList()
        {
            if (!ListLoaded)
            {
                Fill();
            }
            return faenge;
        }

        protected override void Fill()
        {
            // base.Fill sets ListLoaded first, so reads of Faenge during or after this fill do not
            // start another one.
            base.Fill();
            faenge.Clear();
            // Without a master record the list stays empty but still counts as loaded.
            if (MasterRecord == null)
            {
                return;
            }

            var desc = tableDefinition.GetTableDescription("RAUCHFANG");

            // For a sub-appointment, rows are narrowed to the master's party as well as to its
            // object.
            if (MasterRecord.IstSubTermin)
            {
                desc.Filter.Add("PARTEI", "PARTEIID = @Parteiid");
                desc.GetParameterByName("@Parteiid").Value = MasterRecord.Parteiid;
            }
            desc.GetParameterByName("@Objekt").Value = MasterRecord.Objekt;

            DbConn.QuickFill(desc, faenge);
        }

        #endregion
    }
}
