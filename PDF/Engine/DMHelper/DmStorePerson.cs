/*
 * Saves the person, address and place held by an IRecPersonHolder within a database transaction.
 * Place and street rows are reused when matching values already exist, and inserted otherwise.
 * StorePerson first snapshots all three records, so Rollback can later restore them on the same
 * instance; each call overwrites that snapshot. ErrorMessage is cleared at the start and is set by
 * some failed checks.
 */
using System;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using TableFactory = QuaneNo.Base.TableFactory;

namespace PDF.Engine.DMHelper
{
    public class DmStorePerson : DbConnectionBase
    {
        private EAdresse oldAdresse;
        private EOrt oldOrt;
        private EPerson oldPerson;

        public DmStorePerson(DbController cont) : base(cont)
        {
        }

        public string ErrorMessage { get; private set; }

        public bool StorePerson(IDataTransaction trans, IRecPersonHolder personHolder)
        {
            ErrorMessage = null;
            if (personHolder == null)
            {
                ErrorMessage = "Keine Personendaten vorhanden";
                return false;
            }

            oldPerson = new EPerson();
            oldPerson.CopyFrom(personHolder.SPerson);
            oldAdresse = new EAdresse();
            oldAdresse.CopyFrom(personHolder.SAdresse);
            oldOrt = new EOrt();
            oldOrt.CopyFrom(personHolder.SOrt);
            // Address rows are checked and stored only when the street or place changed; otherwise
            // only the person record is posted.
            if (AdressChanged(personHolder))
            {
                if (!CheckValidAdress(trans, personHolder)) return false;
                if (!StoreNewAdress(trans, personHolder)) return false;
            }

            if (ChangePerson(trans, personHolder))
            {
                // By this point SPerson.Id holds either its existing id or the one assigned by
                // CreatePerson.
                personHolder.SetPersonId(personHolder.SPerson.Id);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the snapshot from the last StorePerson back into the holder's records, so it
        /// depends on StorePerson having run first on this instance.
        /// </summary>
        public void Rollback(IRecPersonHolder personHolder)
        {
            personHolder.SPerson.CopyFrom(oldPerson);
            personHolder.SAdresse.CopyFrom(oldAdresse);
            personHolder.SOrt.CopyFrom(oldOrt);
        }

        private bool CheckValidAdress(IDataTransaction trans, IRecPersonHolder personHolder)
        {
            // A null PLZ counts as length 0 and fails just like "123"; "1010" passes.
            if ((personHolder.SOrt.Plz?.Length ?? 0) < 4)
            {
                ErrorMessage = "PLZ ungültig";
                trans.ErrorHandler.WriteError(new Exception(ErrorMessage), personHolder.SOrt);
                return false;
            }

            if ((personHolder.SAdresse.Strasse?.Length ?? 0) < 2)
            {
                ErrorMessage = "Keine Strasse angegeben oder Strassenname leer";
                trans.ErrorHandler.WriteError(new Exception(ErrorMessage), personHolder.SAdresse);
                return false;
            }
            return true;
        }

        private bool ChangePerson(IDataTransaction trans, IRecPersonHolder personHolder)
        {
            // A record is inserted only when its Id is null and Name1 is non-empty; a record with
            // no Id and no name is handed to PostUpdates unchanged.
            if (personHolder.SPerson.Id == null && !string.IsNullOrEmpty(personHolder.SPerson.Name1))
                return CreatePerson(trans, personHolder.SPerson);
            return trans.PostUpdates(personHolder.SPerson);
        }

        /// <summary>
        /// Posts a copy, so the holder's record keeps its state if the post fails. The new id is
        /// written back only after a successful post, and an id of 0 or less is reported as
        /// failure.
        /// </summary>
        private bool CreatePerson(IDataTransaction trans, EPerson person)
        {
            EPerson p = new EPerson();
            p.CopyFrom(person);
            p.Table = TableFactory.GetTablePerson(Controller.DevInfo.DbLoader.DbVersion);
            p.Id = GetNextId(trans);
            p.UpdateState = RecordBase.UpdateStates.New;
            if (!trans.PostUpdates(p)) return false;
            person.Id = p.Id;
            return p.Id > 0;
        }

        private bool StoreNewAdress(IDataTransaction trans, IRecPersonHolder personHolder)
        {
            // When the place is unchanged, the address keeps its current Ort reference and only
            // the street is stored.
            if (OrtChanged(personHolder))
            {
                personHolder.SAdresse.Ort = StoreOrt(trans, personHolder);
                personHolder.SOrt.Id = personHolder.SAdresse.Ort;
            }

            return StoreAdresse(trans, personHolder);
        }

        private int? StoreOrt(IDataTransaction trans, IRecPersonHolder person)
        {
            // Find-or-create: an existing row with the same Ort and Plz is reused, and the first
            // loaded row wins when several match. A new row is inserted only when none matches.
            int? ret = FindOrt(trans, person.SOrt);
            ret = ret ?? CreateOrt(trans, person.SOrt);
            return ret;
        }

        private int? FindOrt(IDataTransaction trans, EOrt sOrt)
        {
            RecordList<EOrt> list = new RecordList<EOrt>(DbConn, TableFactory.GetTableOrt(Controller.DevInfo.DbLoader.DbVersion));
            list.Table.SqlCondition = "WHERE Ort=@Ort AND Plz=@Plz";
            list.Table.GetParameterByName("@Ort").Value = sOrt.Ort;
            list.Table.GetParameterByName("@Plz").Value = sOrt.Plz;
            list.Load(trans);
            return list.Count == 0 ? null : list[0].Id;
        }

        private int? CreateOrt(IDataTransaction trans, EOrt sOrt)
        {
            EOrt ort = new EOrt();
            ort.Table = TableFactory.GetTableOrt(Controller.DevInfo.DbLoader.DbVersion);
            ort.CopyValues(sOrt);
            ort.UpdateState = RecordBase.UpdateStates.New;
            ort.Id = GetNextId(trans);
            // A failed post returns null, and StoreNewAdress then writes that null into the
            // address's Ort and the place's Id.
            return trans.PostUpdates(ort) ? ort.Id : null;
        }

        private bool StoreAdresse(IDataTransaction trans, IRecPersonHolder personHolder)
        {
            // Streets are matched on name plus place id, so the same street name in another place
            // gets its own row.
            int? id = FindStrasse(trans, personHolder.SAdresse);
            id = id ?? CreateStrasse(trans, personHolder.SAdresse);
            // Lifted comparison: a null id compares false, as does 0 or any negative id, so the
            // holder is updated only with a positive id.
            if (id > 0)
            {
                personHolder.SPerson.Adresse = id;
                personHolder.SAdresse.Id = id;
            }

            return id > 0;
        }

        private int? FindStrasse(IDataTransaction trans, EAdresse sAdresse)
        {
            RecordList<EAdresse> list = new RecordList<EAdresse>(DbConn, TableFactory.GetTableAdresse(Controller.DevInfo.DbLoader.DbVersion));
            list.Table.SqlCondition = "WHERE Strasse=@Strasse AND Ort=@Ort";
            list.Table.GetParameterByName("@Strasse").Value = sAdresse.Strasse;
            list.Table.GetParameterByName("@Ort").Value = sAdresse.Ort;
            list.Load(trans);
            return list.Count == 0 ? null : list[0].Id;
        }

        private int? CreateStrasse(IDataTransaction trans, EAdresse sAdresse)
        {
            // Without a place id no street row is created, so StoreAdresse returns false.
            if (sAdresse.Ort == null) return null;

            EAdresse adr = new EAdresse();
            adr.Table = TableFactory.GetTableAdresse(Controller.DevInfo.DbLoader.DbVersion);
            adr.CopyValues(sAdresse);
            adr.UpdateState = RecordBase.UpdateStates.New;
            adr.Id = GetNextId(trans);
            return trans.PostUpdates(adr) ? adr.Id : null;
        }

        private bool AdressChanged(IRecPersonHolder person)
        {
            // && binds tighter than ||, so either a changed non-empty street or a changed place is
            // enough.
            return person.SAdresse.ChangedRecords.Contains("Strasse") && !string.IsNullOrEmpty(person.SAdresse.Strasse) || OrtChanged(person);
        }

        private bool OrtChanged(IRecPersonHolder person)
        {
            // If neither Plz nor Ort is marked changed, the place counts as unchanged. A change
            // also requires both values to be non-empty; for example, a changed Plz with an empty
            // Ort gives false.
            if (!person.SOrt.ChangedRecords.Contains("Plz") && !person.SOrt.ChangedRecords.Contains("Ort"))
            {
                ErrorMessage = "Keine PLZ oder kein Ort angegeben";
                return false;
            }

            return !string.IsNullOrEmpty(person.SOrt.Ort) && !string.IsNullOrEmpty(person.SOrt.Plz);
        }
    }
}
