/*
 * Loads, edits and saves the customer (Kunde) rows of the current master record, together with a
 * company record and SEPA mandate rows. Reading Kunde or the record list runs Fill on first use,
 * which queries KUNDE by the master's Kunde key. Rows added to the list get an insert state, a new
 * id and the KUNDE description through the ItemAdded handler. LastschriftErstellen writes a
 * mandate from the first customer's bank data inside the caller's transaction, while
 * LastschriftLoeschen unlinks it in its own transaction. A controller notification can reassign
 * the customer's person.
 */
using System;
using System.Collections;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using LorleVel;
using JALVORO.Engine;
using QuaneNo.Records;
using ValreVio;


namespace AlvaDor.Engine
{
    public class DataDetailKunde : DataDetailTable, IDetailTable
    {
        /// <summary>
        /// Fills the list on first access, when ListLoaded is false. The methods below all work on
        /// element 0, the first loaded customer.
        /// </summary>
        public RecordList<RecordKunde> Kunde
        {
            get
            {
                if (this.ListLoaded == false)
                    this.Fill();
                return this.kunde;
            }
        }
        /// <summary>
        /// Created once in the constructor, where its events are wired. Fill clears and refills
        /// this same instance, so the handlers stay attached.
        /// </summary>
        private readonly RecordList<RecordKunde> kunde;
        /// <summary>
        /// Built with the connection and the SEPAMANDAT description. It serves only as a working
        /// list inside LastschriftErstellen and is cleared at the end of each call.
        /// </summary>
        private readonly RecordList<RecordSepa> sepa;
        private readonly TableCollection tableDefinition;
        private RecordFirma firma;

        /// <summary>
        /// Loads company number 1 the first time it is read. LoadFirma can replace it with another
        /// number.
        /// </summary>
        public RecordFirma Firma
        {
            get
            {
                if (this.firma == null)
                    this.LoadFirma(1);
                return this.firma;
            }
        }

        /// <summary>
        /// The table definitions are created first because the sepa list and the row handlers need
        /// table descriptions from them.
        /// </summary>
        public DataDetailKunde(DbController contr) : base(contr)
        {
            this.tableDefinition = new TablesObjekt(this.DevInfo.DbLoader.DbVersion);
            this.kunde = new RecordList<RecordKunde>();
            this.kunde.ItemAdded += this.DoOnKundeAdded;
            this.kunde.PostChanges += this.DoOnPostChanges;
            this.kunde.GetExternalObject += this.DoOnGetExternalObject;
            this.sepa = new RecordList<RecordSepa>(this.DbConn, this.tableDefinition.GetTableDescription("SEPAMANDAT"));
            this.sepa.PostChanges += this.DoOnPostChanges;
            contr.OnNotifyChange += contr_OnNotifyChange;
        }

        #region Felder

        public override string GetTableName() { return "Rechnungsempfänger"; }

        #endregion Felder

        #region Events

        /// <summary>
        /// Handles only RnembpfängerPersonSet, whose parameter is the new person id. The id is
        /// written to the first customer and posted in every case. RnEmpfängerPersonChanged is
        /// raised only when the id differs, so changing 5 to 5 posts but notifies nobody.
        /// </summary>
        void contr_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            var changed = false;
            if (e.ChangeId == ControllerBase.NotifyChangeId.RnembpfängerPersonSet)
            {
                var old = this.Kunde[0].Person;
                var id = (int)e.Parameter;
                changed = old != id;
                this.Kunde[0].Person = (int?)e.Parameter;
                this.Post(null);
            }

            if (changed)
                this.Controller.InvokeNotifyChange(ControllerBase.NotifyChangeId.RnEmpfängerPersonChanged, this.Kunde[0]);
        }
        #endregion Events

        #region Methoden

        public void LoadFirma(short nr)
        {
            var liste = new RecordList<RecordFirma>();
            var ta = this.tableDefinition.GetTableDescription("FIRMA");
            ta.GetParameterByName("@Bezeichnung").Value = nr;
            this.DbConn.QuickFill(ta, liste);
            this.firma = liste.Count > 0 ? liste[0] : new RecordFirma();
        }

        /// <summary>
        /// Ids come from GetNextId without a transaction, because rows added here are not yet part
        /// of any save.
        /// </summary>
        private void DoOnKundeAdded(object sender, GenericItemEventArgs<RecordKunde> e)
        {
            e.Item.UpdateState = RecordBase.UpdateStates.Insert;
            e.Item.Id = this.GetNextId(null);
            e.Item.Table = this.tableDefinition.GetTableDescription("KUNDE");
        }

        /// <summary>
        /// Passes requests for external objects from the list on to this table's own
        /// GetExternalObject event.
        /// </summary>
        void DoOnGetExternalObject(object sender, GetObjectEventArgs e) { this.InvokeGetExternalObject(sender, e); }

        #endregion Methoden

        #region Allgemeine Methoden

        /// <summary>
        /// Writes nothing unless the first customer has an IBAN. Without a MandatId, a new mandate
        /// is inserted with an id from trans; otherwise the existing mandate id is updated. Spaces
        /// are removed and letters upper-cased, so "de12 3456" becomes "DE123456". The caller owns
        /// trans: it is committed on success, and any exception rolls it back and sets
        /// PostLog.Error.
        /// </summary>
        public PostLog LastschriftErstellen(IDataTransaction trans, UnterschriftData unterschrift)
        {
            try
            {
                // Stays null when there is no signature, so Vertrag is then stored as null.
                byte[] b = null;
                if (unterschrift.Unterschrift != null)
                    b = (byte[])unterschrift.Unterschrift;

                if (!String.IsNullOrEmpty(this.Kunde[0].Iban))
                {
                    // hier Sepamandat eintragen (nur wenn noch keins vorhanden)
                    if (!this.Kunde[0].MandatId.HasValue)
                    {
                        this.sepa.Insert(new RecordSepa
                        {
                            Bic = this.Kunde[0].Bic?.Replace(" ", "").ToUpperInvariant(),
                            Iban = this.Kunde[0].Iban?.Replace(" ", "").ToUpperInvariant(),
                            Id = this.GetNextId(trans),
                            Table = this.tableDefinition.GetTableDescription("SEPAMANDAT"),
                            UpdateState = RecordBase.UpdateStates.Insert
                        });
                    }
                    else
                    {
                        this.sepa.Insert(new RecordSepa
                        {
                            Bic = this.Kunde[0].Bic?.Replace(" ", "").ToUpperInvariant(),
                            Iban = this.Kunde[0].Iban?.Replace(" ", "").ToUpperInvariant(),
                            Id = this.Kunde[0].MandatId,
                            Table = this.tableDefinition.GetTableDescription("SEPAMANDAT"),
                            UpdateState = RecordBase.UpdateStates.Update
                        });
                    }
                    // derzeitzen Mandanten von Kunde abgleichen
                    if (this.sepa.Count > 0)
                    {
                        // Copies name, address, bank data and signature date onto the mandate
                        // before it is saved with trans.
                        this.sepa[0].Name = this.Kunde[0].Titelname;
                        this.sepa[0].Adresse = this.Kunde[0].StrAdresse;
                        this.sepa[0].Plz = this.Kunde[0].Plz;
                        this.sepa[0].Ort = this.Kunde[0].Ort;
                        this.sepa[0].Bic = this.Kunde[0].Bic?.Replace(" ", "").ToUpperInvariant();
                        this.sepa[0].Iban = this.Kunde[0].Iban?.Replace(" ", "").ToUpperInvariant();
                        this.sepa[0].Datumunterschrift = unterschrift.Datum;
                        this.sepa[0].Vertrag = b;
                        this.sepa.Post(trans, false);
                    }

                    // Sets the payment type to direct debit and stores the mandate id, so the next
                    // call takes the update branch.
                    this.Kunde[0].Zahlungsart = (Byte)Zahlungsart.Lastschrift;
                    this.Kunde[0].MandatId = this.sepa[0].Id;
                    this.Kunde.Post(trans, false);

                    // Email and email permission go to the linked person in the same transaction,
                    // before the commit.
                    var personDataCntroller = new DataDetailPerson(this.Controller);
                    personDataCntroller.SavePerson(trans, this.Kunde[0].Person, args =>
                    {
                        args.Email = this.Kunde[0].Email;
                        args.Emailpermission = this.Kunde[0].Emailpermission;
                    });

                    trans.Commit();
                }
            }

            catch (Exception ex)
            {
                trans.Rollback();
                this.Controller.HandleException(ex);
                base.PostLog.Error = true;
            }
            // Runs on success and on failure, so the next call starts with an empty list.
            this.sepa.Clear();
            return base.PostLog;
        }

        /// <summary>
        /// Opens its own connection and transaction. It acts only when the customer has both an
        /// IBAN and a MandatId, and then clears the mandate link and sets the payment type to
        /// invoice. The mandate row is left as it is. The notification is raised only after the
        /// commit.
        /// </summary>
        public PostLog LastschriftLoeschen()
        {
            using (IDataConnection conn = base.DbConn.OpenDataConnection())
            using (IDataTransaction trans = conn.GetDataTransaction(false))
            {
                try
                {
                    if (!String.IsNullOrEmpty(this.Kunde[0].Iban))
                        if (this.Kunde[0].MandatId.HasValue)
                        {
                            // Mandatreferenz trennen
                            this.Kunde[0].MandatId = null;
                            this.Kunde[0].Zahlungsart = (Byte)Zahlungsart.Rechnung;
                            this.Kunde.Post(trans, false);

                            trans.Commit();

                            this.Controller.InvokeNotifyChange(ControllerBase.NotifyChangeId.RnEmpfängerKontakdatenChanged, this.Kunde[0]);
                        }

                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    this.Controller.HandleException(ex);
                    base.PostLog.Error = true;
                }
            }
            return base.PostLog;
        }


        protected override IList GetRecordList()
        {
            if (this.ListLoaded == false)
                this.Fill();
            return this.kunde;
        }

        /// <summary>
        /// Calls the base first, then clears the list. With no master record the list stays empty;
        /// otherwise it is filled by the master's Kunde key.
        /// </summary>
        protected override void Fill()
        {
            base.Fill();

            this.kunde.Clear();
            if (MasterRecord == null)
                return;

            var table = this.tableDefinition.GetTableDescription("KUNDE");
            table.GetParameterByName("@Kunde").Value = this.MasterRecord.Kunde;

            this.DbConn.QuickFill(table, this.kunde);
        }

        /// <summary>
        /// Adding, editing and deleting through the interface change nothing: the first two return
        /// false, and DeleteRecord returns the current PostLog.
        /// </summary>
        public bool AddRecord() { return false; }

        public bool EditRecord(RecordBase record) { return false; }

        /// <summary>
        /// Returns true when at least one customer row is loaded; qualifier is not used.
        /// </summary>
        public bool ContainsRelevantRecord(int? qualifier) { return this.kunde.Count > 0; }

        public PostLog DeleteRecord(RecordBase record) { return base.PostLog; }

        /// <summary>
        /// Saves only the customer list. Mandate rows are saved inside LastschriftErstellen.
        /// </summary>
        protected override void PostTable(IDataTransaction trans) { this.kunde.Post(trans, false); }

        #endregion Allgemeine Methoden
    }
}
