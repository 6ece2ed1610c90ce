/*
 * Keeps a list of person records for one id and edits one of them at a time. The constructor picks
 * the table layout for the loaded database version and hooks three list events; the add hook marks
 * each added person as new, gives it an id if it has none and copies the defaults from
 * VorgabePerson. PrepareId sets the id, and the first read of Persons or GetRecordList then loads
 * the list. SaveRecord and UpdateRecord change the list and post it under a shared static lock,
 * while SavePerson loads, changes and posts inside a transaction the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;
using ValreVio;

namespace AlvaDor.Engine
{
    public class DataDetailPerson : DataDetailAdressen, IDetailEdit<IRecPerson>
    {
        /// <summary>
        /// Static, so Post calls from UpdateRecord and SaveRecord run one at a time across all
        /// instances.
        /// </summary>
        private static readonly object ThisLock = new object();
        private const int StatusMessage = 101;
        private const int ChangedKontakt = 517;
        private const int AnsprechpartnerGeaendert = 511;
        /// <summary>
        /// SavePerson passes the edit record to this callback, so the caller can set its fields
        /// before the record is added and posted.
        /// </summary>
        public delegate void PersonChangeDelegate(IRecPerson person);

        public DataDetailPerson(DbController contr)
            : base(contr)
        {
            tableDefinition = new TablesPerson((int)DevInfo.DbLoader.DbVersion);
            PostLog.Name = "Person";
            persons = new RecordList<RecPerson>();
            // The add hook also runs for records added by SavePerson and SaveRecord, so they get
            // the new state, the table and any VorgabePerson values.
            persons.ItemAdded += DoOnPersonsAdded;
            persons.PostChanges += DoOnPostChanges;
            persons.GetExternalObject += DoOnGetExternalObject;
        }

        public IRecPerson VorgabePerson { get; set; }

        public RecordList<RecPerson> Persons
        {
            get
            {
                // Loads on first access, so reading Persons may query the database.
                if (!ListLoaded)
                    Fill();
                return persons;
            }
        }

        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            editRecord = null; // Sonst wird in Person einer anderen Firme editiert
        }

        public void PrepareId(int? id)
        {
            // PrepareKey runs first because it clears the edit record; the id is set afterwards.
            PrepareKey(null);
            pId = id;
        }

        /// <summary>
        /// If no person with personId exists, the edit record becomes a new record with the next
        /// id, and the list's add hook then applies VorgabePerson after the callback has run.
        /// </summary>
        public int? SavePerson(IDataTransaction trans, int? personId, PersonChangeDelegate doChangePerson)
        {
            persons.Clear();
            var tableDesc = tableDefinition.GetTableDescription("PERSON");
            tableDesc.GetParameterByName("@Id").Value = personId;
            trans.Fill(tableDesc, persons);

            // An empty result means the person is inserted rather than updated.
            isNew = !persons.Any();

            if (!isNew)
                editRecord = persons[0];

            var pers = GetEditRecord();

            if (pers != null)
            {
                if (doChangePerson != null)
                    doChangePerson(pers);
                if (isNew)
                    persons.Add(pers);
            }
            persons.Post(trans);
            return pers?.Id;
        }

        /// <summary>
        /// Copies only the phone numbers, the email and Smsindex onto the first loaded person, so
        /// at least one person must be loaded.
        /// </summary>
        public void UpdateRecord(RecPerson person, bool objektadresse)
        {
            Persons[0].Tel1 = person.Tel1;
            Persons[0].Tel2 = person.Tel2;
            Persons[0].Tel3 = person.Tel3;
            Persons[0].Email = person.Email;
            Persons[0].Smsindex = person.Smsindex;
            lock (ThisLock)
            {
                Post(null);
            }
            InvokeStatusMessage(StatusMessage,
                objektadresse ? "Objekt: Telefonnummern bearbeitet" : "KUNDE: Telefonnummern bearbeitet!");
        }

        protected override System.Collections.IList GetRecordList()
        {
            if (!ListLoaded)
                Fill();
            return persons;
        }

        protected override void Fill()
        {
            base.Fill();
            persons.Clear();
            var tableDesc = tableDefinition.GetTableDescription("PERSON");
            tableDesc.GetParameterByName("@Id").Value = pId;
            // A null id leaves the list empty, so ContainsRelevantRecord returns false.
            if (pId != null)
                DbConn.QuickFill(tableDesc, persons);
        }

        public bool ContainsRelevantRecord(int? qualifier)
        {
            // The qualifier is ignored; the result is true as soon as the loaded list holds any
            // person.
            return Persons.Count > 0;
        }

        public PostLog DeleteRecord(RecordBase record)
        {
            if (record != null)
                persons.Delete((RecPerson)record);
            return PostLog;
        }

        #region IDetailEdit

        public void SetEditRecord(IRecPerson rec)
        {
            editRecord = rec;
            // Passing null switches to create mode, so the next GetEditRecord builds a new record.
            isNew = editRecord == null;
        }

        public IRecPerson GetEditRecord()
        {
            // In create mode each call builds a fresh record with a new id, so a second call drops
            // the first one.
            if (isNew)
                editRecord = new RecPerson
                {
                    UpdateState = RecordBase.UpdateStates.New,
                    Id = GetNextId(null),
                    Table = tableDefinition.GetTableDescription("PERSON")
                };
            return editRecord;
        }

        public int? SaveRecord(IRecPerson rec)
        {
            GetEditRecord().CopyFrom(rec);
            // Adding goes through Persons, which may load the list first.
            if (isNew)
                Persons.Add(editRecord);
            lock (ThisLock)
            {
                Post(null);
            }
            // The contact change is sent only when the loaded id is exactly 1.
            if (pId != null)
                if (pId.Equals(1))
                    Controller.InvokeNotifyChange(ChangedKontakt, editRecord.Id);
            InvokeDataChange(AnsprechpartnerGeaendert, rec);
            return editRecord.Id;
        }

        public PostLog DeleteRecord(IRecPerson rec)
        {
            if (rec != null)
                Persons.Delete((RecPerson)rec);
            InvokeDataChange(AnsprechpartnerGeaendert, rec);
            return PostLog;
        }
        #endregion

        protected override void PostTable(IDataTransaction transaction)
        {
            persons.Post(transaction);
        }

        private void DoOnPersonsAdded(object sender, GenericItemEventArgs<RecPerson> e)
        {
            e.Item.UpdateState = RecordBase.UpdateStates.New;
            // Records that already carry an id, such as those built by GetEditRecord, keep it.
            if (e.Item.Id == null || e.Item.Id == 0)
                e.Item.Id = GetNextId(null);
            e.Item.Table = tableDefinition.GetTableDescription("PERSON");
            if (VorgabePerson != null)
                e.Item.CopyPerson(VorgabePerson);
        }

        private readonly RecordList<RecPerson> persons;
        private readonly TableCollection tableDefinition;

        private IRecPerson editRecord;
        private bool isNew;
        private int? pId;

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            InvokeGetExternalObject(sender, e);
        }
    }
}
