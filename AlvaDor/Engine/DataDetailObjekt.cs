/*
 * Loads and updates the object information row for the master record's appointment, choosing
 * between the party view and the plain object view when filling. The list loads lazily through the
 * Objekt property and GetRecordList. The two edit methods change only its first row before posting
 * through the base class. Object types are a separate lookup list that stays cached until
 * ReloadTables clears it. The generic add, edit and delete entry points change nothing and report
 * false or return the post log.
 */
namespace AlvaDor.Engine
{
    using System.Collections;
    using LorleVel;
    using ValreVio;
    using QuaneNo.Records;
    using MeldaVex.DBConnection;
    using MeldaVex.DBLoader;
    using JALVORO.Engine;

	public class DataDetailObjekt : DataDetailTable
	{
        #region Private constants
        #endregion

        #region Public properties

        public RecordList<RecordKennung> Objekttypen
	    {
	        get {
                if (this.objekttypen == null)
	            {
                    this.objekttypen = new RecordList<RecordKennung>();
                    // Queried only on first access; ReloadTables sets the field back to null so
                    // the next access queries again.
                    this.DbConn.QuickFill(this.tableDefinition.GetTableDescription("OBJEKTTYPEN"), this.objekttypen);
	            }
	            return this.objekttypen;
	        }
	    }
        #endregion

        #region Private members
        private readonly RecordList<RecordObjekt> objekt;
        private readonly TableCollection tableDefinition;
        private RecordList<RecordKennung> objekttypen;
		#endregion

        #region Constructor

        public DataDetailObjekt(DbController contr)
            : base(contr)
        {
            // The table definitions are built for the current database version, so the queries and
            // parameters can differ between versions.
            this.tableDefinition = new TablesObjekt(this.DevInfo.DbLoader.DbVersion);

            this.PostLog.Name = "Objektinfos";
            this.objekt = new RecordList<RecordObjekt>();
            this.objekt.ItemAdded += this.DoOnObjektAdded;
            this.objekt.PostChanges += this.DoOnPostChanges;
            this.objekt.GetExternalObject += this.DoOnGetExternalObject;
        }

        #endregion

        #region Public Methods
        public RecordList<RecordObjekt> Objekt
        {
	        get {
                if (!this.ListLoaded)
	            {
	                this.Fill();
	            }
	            return this.objekt;
	        }
	    }

	    public override string GetTableName()
	    {
            return "Objektinfos";
        }

        protected override void ReloadTables()
        {
            base.ReloadTables();

            this.objekttypen = null;
        }

        private void DoOnObjektAdded(object sender, GenericItemEventArgs<RecordObjekt> e)
        {
            e.Item.UpdateState = RecordBase.UpdateStates.New;

            // Unlike notes, any Id the new row already carries is replaced by the next Id.
            e.Item.Id = this.GetNextId(null);
            e.Item.Table = this.tableDefinition.GetTableDescription("OBJEKT");

        }

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            // Passes lookup requests from the record list on to the subscribers of this detail.
            this.InvokeGetExternalObject(sender, e);
        }

        /// <summary>
        /// Edits the wunsch uhrzeit.
        /// </summary>
        /// <param name="vonZeit">Wunschuhrzeit Von.</param>
        /// <param name="bisZeit">Wunschuhrzeit Bis.</param>
        public void EditWunschUhrzeit(short? vonZeit, short? bisZeit)
        {
            // Only the first row is changed; the method expects the list to hold at least one row.
            this.Objekt[0].Vonzeit = vonZeit;
            this.Objekt[0].Biszeit = bisZeit;

            this.Post(null);

            // Posts and reports status 101 but raises no data change event, unlike SaveRecord.
            this.InvokeStatusMessage(101, "Wunschuhrzeit geändert");
        }


        /// <summary>
        /// Speichert die Objektdaten
        /// </summary>
        /// <param name="rec">Änderungsdatensatz</param>
        public void SaveRecord(RecordObjekt rec)
        {
            // Seven fields are copied from rec into the first row; every other column of that row
            // keeps its loaded value.
            this.Objekt[0].Freitext = rec.Freitext;

            this.Objekt[0].Vereinbarung = rec.Vereinbarung;

            this.Objekt[0].Mitarbeiternotiz = rec.Mitarbeiternotiz;

            this.Objekt[0].Vonzeit = rec.Vonzeit;
            this.Objekt[0].Biszeit = rec.Biszeit;
            this.Objekt[0].Aufnahme = rec.Aufnahme;
            this.Objekt[0].Wunschtag = rec.Wunschtag;

            this.Post(null);

            //InfoMessage
            this.InvokeDataChange(DataChangeType.Objekt, rec);
        }

        /// <summary>
        /// Liefert die gesamte Infoliste.
        /// </summary>
        /// <remarks>
        /// Alle Objektinfos werden geliefert.
        /// </remarks>
        protected override IList GetRecordList()
        {
            if (!this.ListLoaded)
            {
                this.Fill();
            }

            return this.objekt;
        }

        /// <summary>
        /// Liefert alle Objektinfos zum aktuellen Termin.
        /// </summary>
        /// <remarks>
        /// Bei Subterminen werden die Infos der aktuellen Partei geliefert (Parteisicht)
        /// </remarks>
        protected override void Fill()
        {
            base.Fill();

            //Recordlist löschen
            this.objekt.Clear();

            if (this.MasterRecord == null)
            {
                return;
            }

            TableDescription td;
            // A sub-appointment reads its party's row through PARTEIOBJEKT, with the party id as
            // an extra parameter; otherwise the OBJEKT query applies.
            if (this.MasterRecord.IstSubTermin)
            {
                td = this.tableDefinition.GetTableDescription("PARTEIOBJEKT");
                td.GetParameterByName("@Parteiid").Value = this.MasterRecord.Parteiid;

            }
            else
            {
                td = this.tableDefinition.GetTableDescription("OBJEKT");
            }

            td.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;
            
            // Only definitions that declare @Jahr get a value; a missing year on the master record
            // falls back to the current calendar year.
            if (td.GetParameterByName("@Jahr") != null)
            {
                td.GetParameterByName("@Jahr").Value = this.MasterRecord.Jahr ?? System.DateTime.Today.Year;
            }
            
            this.DbConn.QuickFill(td, this.objekt);
        }

        public bool AddRecord()
        {
            return false;
        }

        public bool EditRecord(RecordBase record)
        {
            return false;
        }

        public bool ContainsRelevantRecord(int? qualifier = 0)
        {
            // An empty list is never relevant, whatever the qualifier.
            if (this.Objekt.Count == 0)
            {
                return false;
            }

            // Qualifier 0, the default, asks for any row; 1 checks Freitext, 2 Vereinbarung and 3
            // Mitarbeiternotiz of the first row. A null or any other value gives false.
            switch (qualifier)
            {
                case 0:
                    return this.Objekt.Count > 0;
                case 1:
                    return !string.IsNullOrEmpty(this.Objekt[0].Freitext);
                case 2:
                    return !string.IsNullOrEmpty(this.Objekt[0].Vereinbarung);
                case 3:
                    return !string.IsNullOrEmpty(this.Objekt[0].Mitarbeiternotiz);
            }
            return false;
        }

        public PostLog DeleteRecord(RecordBase record)
        {
            // Nothing is deleted; the current post log is returned as it is.
            return this.PostLog;
        }


        /// <summary>
        /// Postet die Objekt-Tabelle
        /// </summary>
        /// <param name="trans">Datenbank-Transaktion</param>
        protected override void PostTable(IDataTransaction trans)
        {
            this.objekt.Post(trans, false);
        }

        #endregion
	}
}
