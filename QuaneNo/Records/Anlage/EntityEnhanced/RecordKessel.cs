/*
 * Extends RecordFeuer with related rows, each loaded once on first access from a named detail
 * table of its Table and then cached in a private field: measurements, address-book entries and an
 * owner person. Subrecords registered by name fill the typed properties such as Objektdaten,
 * Bewohner and Aufgaben. The last-measurement, next-measurement and interval values are read from
 * and written to the Aufgaben subrecord when it is present, and otherwise go to the base record's
 * own fields. Any change to a loaded measurement marks this record as changed and copies that
 * measurement's Datum into LetzteMessung. After this record is posted, loaded measurements are
 * posted in the same transaction.
 */
namespace QuaneNo.Records.Anlage.EntityEnhanced
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Data.SqlTypes;
    using LorleVel;
    using QuaneNo.Records.Anlage;
    using MeldaVex.DBConnection;
    using QuaneNo.Base;
    using ValreVio;
    using QuaneNo.Records.Anlage.CalcHandler;
    using QuaneNo.Records.EntityEnhanced;

    public class RecordKessel : RecordFeuer, IKessel
    {
        private EmissionGrenzHandler grenzValue;
        public EObjekt Objektdaten { get; private set; }
        public EPersonendaten Bewohner { get; private set; }
        public EPersonendaten Benutzer { get; set; }
        public EPartei Partei { get; private set; }
        public EGemeinde Gemeinde { get; private set; }
        public EAufgaben Aufgaben { get; set; }
        public EAufgaben HaInspektion { get; set; }

        public string Adresse
        {
            // When Bewohner is null both parts are null, the concatenation gives " " and Trim
            // turns it into an empty string; a missing house number leaves only the street.
            get { return ((Bewohner?.Strasse + " " + Bewohner?.Hausnr).Trim()); }
        }

        public bool GisCheckOk { get; set; }

        /// <summary>
        /// Benutzer takes precedence, and Bewohner is used only when Benutzer is null.
        /// </summary>
        public EPersonendaten Verfueger { get { return (Benutzer ?? Bewohner); } }
        private RecordList<RecordMessung> messungen;
        /// <summary>
        /// Loaded on first access and then cached; for a record marked Delete the empty list
        /// returned by LoadMessungen is cached as well.
        /// </summary>
        public RecordList<RecordMessung> Messungen { get { return (messungen ?? (messungen = LoadMessungen())); } }
        
        private EVwAdrbuch installateur;
        public EVwAdrbuch Installateur
        {
            get
            {
                if (installateur != null)
                    return installateur;
                // A missing id returns null without caching, so once Installationsfirma is set a
                // later read still triggers the lookup.
                if (!Installationsfirma.HasValue)
                    return null;

                var adr = LoadAdrBuch(Installationsfirma);
                // If the lookup finds no row, an empty EVwAdrbuch is cached, so the query is not
                // repeated and callers get an object rather than null.
                installateur = adr.Any() ? adr[0] : new EVwAdrbuch();
                return installateur;
            }
            set { installateur = value; }
        }

        private EVwAdrbuch aenderung;
        public EVwAdrbuch Aenderung
        {
            get
            {
                if (aenderung != null)
                    return aenderung;
                if (!Aenderungid.HasValue)
                    return null;

                var adr = LoadAdrBuch(Aenderungid);
                // Same pattern as Installateur: an empty EVwAdrbuch is cached when no row matches
                // Aenderungid.
                aenderung = adr.Any() ? adr[0] : new EVwAdrbuch();
                return aenderung;
            }
            set { aenderung = value; }
        }

        private EPersonendaten eigentuemer;
        public EPersonendaten Eigentuemer
        {
            get
            {
                if (eigentuemer != null)
                    return eigentuemer;
                if (!Eigentuemerid.HasValue)
                    return null;

                var per = LoadPerson(Eigentuemerid);
                // An empty EPersonendaten is cached when no person row matches Eigentuemerid.
                eigentuemer = per.Any() ? per[0] : new EPersonendaten();
                return eigentuemer;
            }
            set { eigentuemer = value; }
        }

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Only the OJJAHR column is handled here; every other column is passed on to the base
            // loader.
            if (propName == "OJJAHR")
            {
                Jahr = reader.ReadShortValue(index);
                return true;
            }
            return base.LoadProperty(reader, propName, index);
        }

        public bool AlleMessungenOk { get; set; }
        public short? Jahr { get; set; }

        public override bool DoAfterPost(IWorkingDataTransaction trans)
        {
            // If Messungen was never read the field is still null and nothing is posted; otherwise
            // the outcome of posting the measurements decides the result.
            return (messungen == null || messungen.Post(trans, false));
        }

        public EmissionGrenzHandler GrenzValue {
            get
            {
                // Created once through FactoryLand with the Table's DbInfo, which is passed as
                // null when Table is null.
                return grenzValue ?? (grenzValue = FactoryLand.GetEmissionGrenzHandler(this, Table?.DbInfo));
            }
        }

        private QuaneNo.Records.Anlage.CalcHandler.BrennstoffKoeffizienten koeffizienten;
        public QuaneNo.Records.Anlage.CalcHandler.BrennstoffKoeffizienten Koeffizienten {
            get {
                // The cache is reused only while its Kennung matches the current Brennstofftyp, so
                // changing the fuel type makes the next read reload the coefficients.
                if (koeffizienten != null && koeffizienten.Kennung.Equals(Brennstofftyp))
                    return koeffizienten;
                return LoadKoeffizienten();
            }
        }

        public string Anzeige {
            get {
                var text = "";
                // Parts are joined with " | ", for example Bezeichnung "K1" and Typbezeichnung "T"
                // give "K1 | T"; if Bezeichnung is blank the text starts with " | ".
                if (!string.IsNullOrWhiteSpace(Bezeichnung)) //Bezeichnung ist Pflichtfeld
                    text = this.Bezeichnung;
                if (!string.IsNullOrWhiteSpace(Typbezeichnung))
                    text = text + (" | " + Typbezeichnung);
                if (!string.IsNullOrWhiteSpace(Kesselhersteller))
                    text = text + (" | " + Kesselhersteller);
                if (!string.IsNullOrWhiteSpace(Kesseltype))
                    text = text + (" | " + Kesseltype);
                // The value is appended only when its string form is not blank.
                if (!string.IsNullOrWhiteSpace(Nennbelastung_max.ToString()))
                    text = text + (" | " + Nennbelastung_max);

                return text;
            }
        }

        public string Partneranlage { get; set; }

        public override string ToString()
        {
            // With a Partei present the text reads like "K1 (StiegeGeschossTuer:Titelname)"; a
            // null Benutzer leaves nothing after the colon.
            return (Partei != null ? Bezeichnung + " (" + Partei?.StiegeGeschossTuer + ":" + Benutzer?.Titelname + ")" : Bezeichnung);
        }

        private RecordList<EVwAdrbuch> LoadAdrBuch(int? id)
        {
            // Records marked Delete and missing ids yield empty lists without a query.
            if (UpdateState == UpdateStates.Delete)
                return new RecordList<EVwAdrbuch>();
            if (!id.HasValue)
                return new RecordList<EVwAdrbuch>();
            var descr = Table.GetDetailTable("ADRBUCH");
            var recs = new RecordList<EVwAdrbuch>(RecordList.DbConn, descr);
            // When the detail table is not configured, the list is returned empty and unloaded.
            if (descr == null)
                return recs;
            // The id is written into the descriptor's parameter before Load, and each loaded row
            // gets this record as its owner.
            descr.GetParameterByName("@ID").Value = id;
            recs.Load();
            foreach (var rec in recs)
                rec.OwnerRecord = this;
            return recs;
        }
        private RecordList<EPersonendaten> LoadPerson(int? id)
        {
            if (UpdateState == UpdateStates.Delete)
                return new RecordList<EPersonendaten>();
            if (!id.HasValue)
                return new RecordList<EPersonendaten>();
            var descr = Table.GetDetailTable("PERSON");
            var recs = new RecordList<EPersonendaten>(RecordList.DbConn, descr);
            if (descr == null)
                return recs;
            descr.GetParameterByName("@ID").Value = id;
            recs.Load();
            foreach (var rec in recs)
                rec.OwnerRecord = this;
            return recs;
        }
        
        private RecordList<RecordMessung> LoadMessungen() {
            if (UpdateState == UpdateStates.Delete)
                return new RecordList<RecordMessung>();

            var descr = Table.GetDetailTable("MESSUNGEN");
            // When Table.Tag is 1, the filter text is widened to also accept HdbStatus 2; the
            // replacement only happens if the condition contains that exact substring.
            if (1.Equals(Table.Tag)) //LfU Version 1 holt HdbstatusOK auch mit, da kann man auch mal den Status1 haben
                descr.SqlCondition = descr.SqlCondition.Replace("(E.HdbStatus=1 OR E.HdbStatus>=4)", "(E.HdbStatus=1 OR E.HdbStatus=2 OR E.HdbStatus>=4)");
            var recs = new RecordList<RecordMessung>(RecordList?.DbConn, descr);
            // The handler is attached before the descriptor null check, so changes are reported
            // even from a list that was never loaded.
            recs.OnRecordChanged += MessungRecordChanged;
            if (descr == null)
                return recs;
            descr.GetParameterByName("@Objekt").Value = Objekt;
            descr.GetParameterByName("@Feuerstaette").Value = Bezeichnung;
            recs.Load();
            foreach (var rec in recs)
                rec.OwnerRecord = this;
            return recs;
        }

        private void MessungRecordChanged(object sender, ChangedEventArgs<IRecBase> e) {
            // Only None is moved to Changed, so states such as Delete are kept.
            if (UpdateState == UpdateStates.None)
                UpdateState = UpdateStates.Changed;
            var other = e.Record as RecordMessung;
            if (other == null)
                return;
            // The date of whichever measurement changed last is taken, even if it is earlier than
            // the current value.
            LetzteMessung = other.Datum;
        }
        /// <param name="name">name of the subrecord property</param>
        /// <param name="subRec">the new subrecord</param>
        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            // Base registration runs first; a property is set only when both the type and the
            // exact, case-sensitive name match.
            base.RegisterSubRecord(name, subRec);
            if ((subRec is EObjekt) && name.Equals("OBJEKT"))
                Objektdaten = (EObjekt)subRec;
            if ((subRec is EPersonendaten) && name.Equals("BEWOHNER"))
                Bewohner = (EPersonendaten)subRec;
            if ((subRec is EPersonendaten) && name.Equals("BENUTZER"))
                Benutzer = (EPersonendaten)subRec;
            if ((subRec is EPartei) && name.Equals("PARTEI"))
                Partei = (EPartei)subRec;
            if ((subRec is EGemeinde) && name.Equals("GEMEINDE"))
                Gemeinde = (EGemeinde)subRec;
            if ((subRec is EAufgaben) && name.Equals("AUFGABEN"))
                Aufgaben = (EAufgaben)subRec;
            if ((subRec is EAufgaben) && name.Equals("HAINSPEKTION"))
                HaInspektion = (EAufgaben)subRec;
            // Going through the Aenderung setter caches the subrecord, so the lookup by
            // Aenderungid is skipped afterwards.
            if ((subRec is EVwAdrbuch) && name.Equals("AENDERUNG"))
                Aenderung = (EVwAdrbuch)subRec;
        }
        private BrennstoffKoeffizienten LoadKoeffizienten() {
            // The cached field is overwritten; if the external object is not a
            // BrennstoffKoeffizienten it becomes null and the next read of Koeffizienten tries
            // again.
            koeffizienten = GetExternalObject("Koeffizienten") as BrennstoffKoeffizienten;
            return koeffizienten;
        }
        public bool GisChanged { get; set; }
        public string GisStrasse { get; set; }
        public short? GisHnr { get; set; }
        public string GisHnrtxt { get; set; }
        public string GisPlz { get; set; }
        public string GisOrt { get; set; }
        public int? GisGemeindenr { get; set; }    //entaspricht DB::Gemeinde
        public string GisGemeindename { get; set; } //entsprich DB::Ort
        public int? GisOrtkennziffer { get; set; }
        public int? GisStrassenkennziffer { get; set; }
        public int? GisBezirkskennziffer { get; set; }
        public int? GisChangeAdr { get; set; }
        public bool AnlageZuerstInHdbErfasst { get; set; }

        public int? ObGwz1 { get { return Objektdaten?.Gwz1; } }
        public int? ObGwz2 { get { return Objektdaten?.Gwz2; } }
        public int? ObGwz3 { get { return Objektdaten?.Gwz3; } }
        public string Gwrcode { get { return Objektdaten?.Gwrcode; } }
        public string Agwrobjnr { get { return Objektdaten?.Agwrobjnr; } }
        public string Agwrsubcode { get { return Objektdaten?.Agwrsubcode; } }

        #region Lageveraenderung-Check
        public string HdbStartStatus { get; set; }
        #endregion

        protected override DateTime? GetLetzteMessung() {
            // A date in Aufgaben wins; a null Aufgaben or an empty Letztedurchfuehrung falls back
            // to the base value.
            var result = Aufgaben?.Letztedurchfuehrung;
            return (result.HasValue ? result : base.GetLetzteMessung());
        }

        protected override void SetLetzteMessung(DateTime? value) {
            // Only one place is written: Aufgaben when present, otherwise Letztepruefung. Writing
            // null into Aufgaben makes the getter return the base value again.
            if (Aufgaben != null)
                Aufgaben.Letztedurchfuehrung = value;
            else
                Letztepruefung = value;
        }

        protected override DateTime? GetNaechsteMessung() {
            // Same fallback as GetLetzteMessung, using Faelligbis.
            var result = Aufgaben?.Faelligbis;
            return (result.HasValue ? result : base.GetNaechsteMessung());
        }

        protected override void SetNaechsteMessung(DateTime? value) {
            // Writes Faelligbis when Aufgaben exists, otherwise Naechstepruefung.
            if (Aufgaben != null)
                Aufgaben.Faelligbis = value;
            else
                Naechstepruefung = value;
        }

        protected override Int16? GetIntervall() {
            // Same fallback, using Aufgaben.Periode.
            var result = Aufgaben?.Periode;
            return (result.HasValue ? result : base.GetIntervall());
        }

        protected override void SetIntervall(Int16? value) {
            // Writes Periode when Aufgaben exists, otherwise Pruefintervall.
            if (Aufgaben != null)
                Aufgaben.Periode = value;
            else
                Pruefintervall = value;
        }

        #region IKesselInterface
        /// <summary>
        /// Explicit interface members return the same values as the class properties; only the
        /// three schedule values can be set through IKessel.
        /// </summary>
        string IKessel.Brennstoffart { get { return Brennstoffart; } }
        string IKessel.Brennstofftyp { get { return Brennstofftyp; } }
        string IKessel.Fav { get { return Fav; } }
        float? IKessel.Nennleistung_max { get { return Nennleistung_max; } }
        string IKessel.Warmwasser { get { return Warmwasser; } }
        string IKessel.Heizung { get { return Heizung; } }
        string IKessel.Beschickungsart { get { return Beschickungsart; } }
        string IKessel.Hdbbetrieb { get { return Hdbbetrieb; } }
        short? IKessel.W_baujahr { get { return W_baujahr; } }
        DateTime? IKessel.LetzteMessung { get { return LetzteMessung; } set { LetzteMessung = value; } }
        DateTime? IKessel.NaechsteMessung { get { return NaechsteMessung; } set { NaechsteMessung = value; } }
        Int16? IKessel.Intervall { get { return Intervall; } set { Intervall = value; } }
        bool IKessel.Fossil { get { return Fossil; } }
        #endregion

        #region IHdBInterface
        /// <summary>
        /// Read-only IHdb view of the inherited Hdb fields.
        /// </summary>
        DateTime? IHdb.Hdbdatum { get { return Hdbdatum; } }

        string IHdb.Hdbstatus { get { return Hdbstatus; } }

        string IHdb.Hdberrmess { get { return Hdberrmess; } }
        #endregion

    }
}
