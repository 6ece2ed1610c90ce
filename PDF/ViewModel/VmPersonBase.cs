/*
 * Keeps one person record under edit, offers PLZ, Ort and street choices from the Ort and Adresse
 * tables, and saves the person in one transaction. The Person getter prefers the controller's
 * ExchangeObject, else a cached or newly created record, and LoadPerson empties that cache.
 * WriteData opens the transaction, lets InternalPostData post through DmStorePerson, then commits
 * or rolls back; subclasses supply the Eingabe list and the new record.
 */
using System.Collections.Generic;
using System.Linq;
using PDF.Engine.DMHelper;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using TableFactory = QuaneNo.Base.TableFactory;

namespace PDF.ViewModel
{
    /// <summary>
    /// ViewModel zum Bearbeiten einer Person mit Anschrift (die Person aus dem ExchangeObject des Controllers, sonst eine
    /// neue): Auswahllisten für PLZ, Ort und Straße, Speichern von Person, Ort und Adresse über DmStorePerson
    /// </summary>
    public abstract partial class VmPersonBase : ViewModelBase
    {
        private IRecPersonHolder person;
        private RecordList<EEingabe> eingabe;
        private RecordList<EOrt> orte;

        protected VmPersonBase(DbController ctrl) : base(ctrl)
        {
        }

        #region Properties

        protected DbController Controller => Ctrl as DbController;

        protected IDbConnectionModul DbConn => Controller?.DbConnection;

        public IRecPersonHolder Person
        {
            get
            {
                // ExchangeObject is checked on every read, so while it holds a person holder that
                // one replaces any cached or new record.
                if (Ctrl.ExchangeObject is IRecPersonHolder holder)
                    person = holder;
                // CreateNewPerson runs only while no person is cached, so later reads get the same
                // new record until LoadPerson sets the field to null.
                return person ??= CreateNewPerson();
            }
        }

        /// <summary>die Einträge der Auswahllisten (Tabelle Eingabe)</summary>
        public RecordList<EEingabe> Eingabe => eingabe ??= LoadEingabe();

        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Rebuilt on each read: null and empty values dropped, duplicates merged, sorted with the
        /// default string comparer.
        /// </summary>
        public List<string> PlzList => Orte.Select(p => p.Plz).Where(p => !string.IsNullOrEmpty(p)).Distinct().OrderBy(p => p).ToList();

        public List<string> OrtList => Orte.Select(p => p.Ort).Where(p => !string.IsNullOrEmpty(p)).Distinct().OrderBy(p => p).ToList();

        /// <summary>
        /// Loaded on first use and kept for the life of the view model; nothing here reloads it.
        /// </summary>
        private RecordList<EOrt> Orte
        {
            get
            {
                if (orte != null)
                    return orte;
                orte = new RecordList<EOrt>(DbConn, TableFactory.GetTableOrt(Controller.DevInfo.DbLoader.DbVersion));
                orte.Load();
                return orte;
            }
        }

        #endregion

        #region Auswahl

        public List<string> OrteZurPlz(string plz)
        {
            // Exact match, unsorted, with no filter on empty names as in OrtList.
            return Orte.Where(p => p.Plz == plz).Select(p => p.Ort).Distinct().ToList();
        }

        public List<string> PlzZumOrt(string ort)
        {
            return Orte.Where(p => p.Ort == ort).Select(p => p.Plz).Distinct().ToList();
        }

        /// <summary>die Straßen des Ortes mit dieser PLZ</summary>
        public RecordList<EAdresse> LoadStrassen(string plz, string ort)
        {
            var strassen = new RecordList<EAdresse>(DbConn, TableFactory.GetTableAdresse(Controller.DevInfo.DbLoader.DbVersion));
            strassen.Table.SqlCondition = "WHERE Ort=@Ort";
            strassen.Table.SqlOrder = "ORDER BY Strasse";
            // The Id of the first Ort row matching both PLZ and name, or null when none matches.
            strassen.Table.GetParameterByName("@Ort").Value = Orte.FirstOrDefault(p => p.Plz == plz && p.Ort == ort)?.Id;
            strassen.Load();
            return strassen;
        }

        #endregion

        #region Speichern

        /// <summary>speichert die Person; bei einem Fehler steht er in ErrorMessage und die Person bleibt, wie sie war</summary>
        public object WriteData()
        {
            ErrorMessage = null;
            using (var connection = DbConn.OpenDataConnection())
            using (var trans = connection.GetDataTransaction(false))
            {
                // Commit runs only after posting succeeded; either failure falls through to the
                // rollback.
                if (InternalPostData(trans) && trans.Commit())
                    return true;
                trans.Rollback();
                return false;
            }
        }

        protected virtual bool InternalPostData(IDataTransaction trans)
        {
            // On failure the store's Rollback gets the same Person before its message is copied;
            // VmPartei calls this first and stops when it returns false.
            var store = new DmStorePerson(Controller);
            if (store.StorePerson(trans, Person))
                return true;
            store.Rollback(Person);
            SetErrorMessage(store.ErrorMessage);
            return false;
        }

        protected void SetErrorMessage(string message)
        {
            ErrorMessage = message;
        }

        #endregion

        protected abstract RecordList<EEingabe> LoadEingabe();

        protected abstract IRecPersonHolder CreateNewPerson();
    }
}
