using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MeldaVex.DBLoader;
using QuaneNo.Records;
using QuaneNo.Base;
using QuaneNo.Records.Anlage.EntityEnhanced;
using LorleVel;

using MeldaVex.DBConnection;
using ValreVio;
using QuaneNo.Records.Anlage.CalcHandler;
using QuaneNo.Records.Anlage.MessungHandler;
using QuaneNo.Records.Anlage.TableEnhanced;

using BraneRa;

namespace AlvaDor.Engine
{
    /// <summary>
    /// Klasse zu Datenhaltung und Prüfung der Feuerstätten für Template WInSIGN Schornsteinfeger
    /// </summary>
    public class DataDetailAnlage : DataDetailTable, IDetail<RecordKessel>, IDetailEdit<RecordKessel>, QuaneNo.Records.Anlage.MessungHandler.IDataModulMessungen, LorleVel.IDataModul, IDataTabView
    {
        /// <summary>
        /// Static, so saves and deletes of every instance of this class run one at a time against
        /// the database.
        /// </summary>
        private static readonly object ThisLock = new object();

        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        /// <param name="cont">DbController als zu nutzende Datenbank-Schicht</param>
        /// <param name="dmEvidenz">unterliegender Nachweis nach Evidenz Versandart</param>
        public DataDetailAnlage(DbController cont, IDetailChained<IRecTermin> dmEvidenz): base(cont)
        {
            // Logdateiname
            PostLog.Name = "Feuerstätten";
            this.dmEvidenz = dmEvidenz;

            // The list is created once and never replaced; Fill and the event handlers below rely
            // on this same instance.
            kessel = new RecordList<RecordKessel>(
                    DbConn, 
                    TableFactoryAnlage.GetTableFeuerstaette(DevInfo.DbLoader.DbVersion)
            );


            // Delegate für die Erweiterung
            kessel.ItemAdded += DoOnFeuerAdded;
            kessel.PostChanges += DoOnPostChanges;
            kessel.GetExternalObject += DoOnGetExternalObject;

            // Vom Benutzer benötigte Prüfung
            // An dieser Stelle können auch weitere Prüfungen eingefügt werden!
            var pflichtEmissionen = new List<string>();
            pflichtEmissionen.Add("Datum");
            pflichtEmissionen.Add("Pruefer");
            pflichtEmissionen.Add("Em_abgastemp");
            pflichtEmissionen.Add("Em_heizraumtemp");
            pflichtEmissionen.Add("Em_h2otemp");
            pflichtEmissionen.Add("Em_druck");
            pflichtEmissionen.Add("Em_co2");
            pflichtEmissionen.Add("Em_co");
            pflichtEmissionen.Add("Verlust");
            pflichtEmissionen.Add("Einheit");
            pflichtEmissionen.Add("Belueftung");
            pflichtEmissionen.Add("Brennstoffok");
            pflichtEmissionen.Add("Verbindungsstkok");
            pflichtEmissionen.Add("Explklappe");
            pflichtEmissionen.Add("Messgeraet1");
            pflichtEmissionen.Add("Em_russzahl");

            // The names are passed to GetValue of the measurement, so each must match a field name
            // exactly; the public setter can replace the whole list.
            MandatoryMessungFields = pflichtEmissionen;

            var pflichtAnlage = new List<string>();
            pflichtAnlage.Add("W_baujahr");
            pflichtAnlage.Add("Nennleistung_max");
            pflichtAnlage.Add("Bezeichnung");
            pflichtAnlage.Add("Kesselhersteller");
            
            // Checked against editRecord by CheckMandatoryFeuerFields, with the same name matching
            // rule as the measurement list.
            MandatoryFeuerFields = pflichtAnlage;
        }

        #region PublicProperties

        /// <summary>
        /// Liefert die Liste der Feuerstätten
        /// </summary>
        public IList<RecordKessel> Feuer
        {
            get
            {
                if (!ListLoaded)
                    Fill();

                // Filtered results are new lists, so adding to them leaves kessel unchanged; only
                // the unfiltered case returns the live list.
                if (filterRec is RecordFang)    // wenn Rauchfang in den Eigenschaften ist, nämlichen selektieren
                {
                    var rf = filterRec as RecordFang;

                    // Feuerstätten without a Rauchfang never match a chimney filter.
                    return kessel.Where(p => !string.IsNullOrEmpty(p.Rauchfang) && p.Rauchfang.Equals(rf.Bezeichnung)).ToList();   // lese nach Rauchfang aus
                }

                if (filterRec is RecordPartei)  // Sonderfeuerstätten bei Partei als Filter
                {
                    var rp = filterRec as RecordPartei;

                    return kessel.Where(p => p.Parteiid == rp.Id).ToList();
                }

                if (filterRec is IRecTermin)    // Wenn Termin als Filter genutzt wird
                {
                    var tp = filterRec as IRecTermin;

                    // A Termin without Referenzid falls through and shows every Feuerstätte.
                    if (tp.Referenzid != null)  // Kessel aus Referenzid
                        return kessel.Where(p => p.Id == tp.Referenzid).ToList();
                }

                // sonst die gesamte Liste
                return kessel;
            }
        }

        #endregion

        #region Private Felder

        readonly IDetailChained<IRecTermin> dmEvidenz;	        //!<überliegender Nachweis

        readonly RecordList<RecordKessel> kessel;
        
        #endregion

 
        #region Pflichtfelder

        public List<string> MandatoryMessungFields { get; set; }

        public List<string> MandatoryFeuerFields { get; set; }
        #endregion

        #region Feuerstätten/Kessel

        private RecordKessel editRecord;    //!< Enthält aktuelle Anlage
        private RecordList<RecordKessel> vorlagen;  //!< Liste der Vorlagen

        public RecordMessung Messung { get; set; }  //!< Enthält zu editRecord gehörige Messung

        IRecBase filterRec = null;         //!< Datensatz, nach dem gefiltert wird (optional)

        bool isNew;             //!< Intern: Datensatz ist neu

        #endregion

        #region Messungen

        BrennstoffKoeffizientenLoader koeffizienten;
        RecordList<EBrennstoff> brennstoffe;
        RecordList<RecordMessgeraet> messgeraete;

        /// <summary>
        /// Handler für die Datenverarbeitung der Messung
        /// </summary>
        public DatenMessungen DatenMessungen { get; set; }
        
        #endregion

        #region Eingabe, Adressbuch, Kennung, 

        RecordList<RecordEingabe> eingabe;
        RecordList<EVwAdrbuch> adressbuch;

        RecordList<RecordKennung> rfg;
        #endregion
        
        /// <summary>
        /// Liefert die Messgeräte mit der übergebenen Id
        /// </summary>
        /// <param name="id">Id des Messgeräts</param>
        /// <returns>Liste der Datensätze</returns>
        public List<RecordMessgeraet> GetMessgeraetNachId(int id)   
        {
            return Messgeraete.Where(p => p.Id == id).ToList();
        }
        
        /// <summary>
        /// Liefert die passenden Schnittstellen für das gewählte Messgerät
        /// </summary>
        /// <param name="chosen">Id des Messgeräts</param>
        /// <returns>
        /// Liste der Schnittstellen oder null, wenn kein Messgerät gefunden wurde
        /// </returns>
        public List<int> GetMessgeraetSchnittstelle(int? chosen)
        {
            // Datenmodul für die Messungen setzen
            Controller.DataProvider.UsedDataModul = this;

            // The data module is set even when no device is chosen.
            if (chosen == null)
                return null;

            // Devices without a name are treated as not found.
            var list = Messgeraete.FirstOrDefault(p => p.Id == chosen && !string.IsNullOrEmpty(p.Name));
            if (list == null)
                return null;

            return DatenMessungen.GetSuitableMessDevice(list.FullName);
        }

        public string GetDeviceConstants(int? messgeraetId)
        {
            RecordMessgeraet record = Messgeraete.FirstOrDefault(p => p.Id == messgeraetId && !string.IsNullOrEmpty(p.Name));
            return record?.Konstanten;
        }

        public override string GetTableName()
        {
            return "Feuerstätten";
        }


        /// <summary>
        /// Liefert die Liste der Feuerstätten
        /// </summary>
        /// <returns>Bezeichnungen aller Feuerstätten</returns>
        public IList<RecordKessel> GetDetailList()
        {
            // With the setting off, only entries whose Altanlage is false are listed.
            if (DevInfo.Config.AndroidSettings.AltanlagenAnzeigen)
                return Feuer;
            else
                return Feuer.Where(p => p.Altanlage == false).ToList();
        }

        /// <summary>
        /// Setzt den Datensatz für das Formular der Anlagendaten
        /// </summary>
        /// <param name="rec">Datensatz der Anlage</param>
        public void SetEditRecord(RecordKessel rec = null)
        {
            // The filter check only applies once a record is already selected, so the first
            // selection is taken even outside the filter; null is always accepted.
            if (rec != null && (editRecord != null && !Feuer.Contains(rec)))    // Abbruch, wenn der Datensatz nicht im Filterkriterium enthalten ist
                return;
            editRecord = rec;
            dmEvidenz.SetChainedRecord(rec, 3);
            
            // A null record also counts as new, so the next GetEditRecord builds a fresh one.
            isNew = (editRecord == null || editRecord.UpdateState == RecordBase.UpdateStates.Inserted);
        }
        /// <summary>
        /// liefert den Datensatz für das Formular der Anlagendaten
        /// </summary>
        /// <returns>null oder RecordKessel</returns>
        public RecordKessel GetEditRecord()
        {
            if (!isNew)
                return editRecord;
            // A pending insert is returned again instead of being replaced by another blank
            // record.
            if (editRecord != null && editRecord.UpdateState == RecordBase.UpdateStates.Inserted)
                return editRecord;

            // The new record is bound to kessel but not added to it; SaveRecord or
            // MessungSpeichern adds it.
            editRecord = new RecordKessel
            {
                Objekt = MasterRecord.Objekt,
                UpdateState = RecordBase.UpdateStates.Inserted,
                Table = kessel.Table,
                RecordList = kessel
            };
            // Cleared so later calls return this record, and a measurement of the previous
            // Feuerstätte does not carry over.
            isNew = false;
            Messung = null;

            return editRecord;
        }

        /// <summary>
        /// Speichert die editierte Anlage
        /// </summary>
        /// <param name="rec">Anlagendaten aus Formular</param>

        /// <returns>
        /// ID der Anlage bei fehlerfreier Speicherung
        /// -1    = Fehler bei der Postingoperation
        /// Null  = Fehler bei der Prüfung oder Speicherung
        /// </returns>
        public int? SaveRecord(RecordKessel rec)
        {
            try
            {
                // Runs before CopyFrom so rejected form values never reach editRecord.
                CheckRecord(rec);       // Prüft ob es sich bei dem Übergabeobjekt rec um eine gültige Anlage handelt, ansonsten Exception

                // editRecord must already be set by SetEditRecord or GetEditRecord; a null here
                // ends in the catch block and returns null.
                editRecord.CopyFrom(rec);   // übernimmt die Werte aus dem Formular

                // falls neuer Datensatz
                if (editRecord.UpdateState == RecordBase.UpdateStates.Inserted && !kessel.Contains(editRecord))
                    kessel.Add(editRecord);

                if (Messung != null)    // prüft ob Neu oder zu aktualisieren
                    if (Messung.UpdateState == RecordBase.UpdateStates.Inserted && !rec.Messungen.Contains(Messung))
                        rec.Messungen.Add(Messung);

                bool ok;
                lock (ThisLock)    // Abschottung
                {
                    using (IDataConnection conn = DbConn.OpenDataConnection())
                    using (IDataTransaction trans = conn.GetDataTransaction(false))
                    {
                        // Saved inside the same transaction as the Feuerstätten, so a rollback
                        // undoes both.
                        dmEvidenz?.SaveChainedRecord(editRecord, trans);    // speichert den referenzierten bzw. abhängigen Datensatz

                        ok = !Post(trans).Error;      // Speichervorgang in DB
                        if (!ok)                      // wenn Fehler dann Abbruch
                            trans.Rollback();
                        else
                            trans.Commit();     // wenn erfolgreich, abschliessen
                        // Cleared after a rollback as well as after a commit.
                        rec.ChangedRecords.Clear(); // anschliessend wird die Liste der geänderten Satze gelöscht
                    }
                }

                // Raised whether the post succeeded or was rolled back.
                InvokeDataChange(UnitTypeDefs.DCID_FEUERCHANGED, rec);   // Benachrichtigung einer Änderung 

                // A null Id is filled during posting by InternalPostRecord.
                return ok ? editRecord.Id : -1;   // bei Erfolg wird die aktuelle ID zurückgeliefert
            }
            catch (Exception e)
            {
                // Every exception, including validation failures from CheckRecord, is logged and
                // turned into null.
                ErrorCollector eLog = SingletonProvider<ErrorCollector>.Instance;
                eLog.Add(e, DalnoNor.MessageStatus.Windows, null);
                return null;
            }
        }

        /// <summary>
        /// Speichert alle relevanten Datentabellen im Evidenzdatensatz
        /// </summary>
        /// <param name="type">Formulartyp, Messung oder Anlage</param>
        /// <returns>
        /// true bei fehlerfreier Speicherung
        /// false bei Postingfehler
        /// </returns>
        public bool SaveFormular(int type)
        {
            // Type 5 is the measurement form, the same value CheckMandatoryFields uses.
            if (type == 5)  // Messung bearbeitet?
            {
                PostLog log = MessungBearbeitet();
                return !log.Error;
            }
            else
            {
                // Both failure results, null and -1, become false.
                return (SaveRecord(GetEditRecord()) ?? -1) != -1;
            }
        }
        /// <summary>
        /// Löscht die übergebene Anlage
        /// </summary>
        /// <param name="rec">Datensatz, der gelöscht werden soll</param>
        /// <returns>Postinglog</returns>
        public PostLog DeleteRecord(RecordKessel rec)
        {
            // The post runs even when the record was not in the list.
            if (kessel.IndexOf(rec) >= 0)
                kessel.Delete(rec);

            lock (ThisLock)
            {
                // Shares the static lock with SaveRecord.
                Post(null);
            }

            InvokeDataChange(UnitTypeDefs.DCID_FEUERCHANGED, rec);   // Benachrichtigung einer Änderung 

            return PostLog;
        }

        protected override void ReloadTables()
        {
            base.ReloadTables();

            // Set to null so the lazy properties reload from the database on next access.
            eingabe = null;     // wird erst bei Zugriff aus der DB gelesen

            messgeraete = null;

            brennstoffe = null;

            vorlagen = null;
        }

        /// <summary>
        /// Erzeugt eine Liste der Datensätze der Eingabetabelle nach Art
        /// </summary>
        /// <param name="typ">Typ der Kategorie</param>
        /// <returns>Liste der Eingabedatensätze</returns>
        public IList<RecordEingabe> EingabeNachTyp(short? typ)
        {
            return Eingabe.Where(p => p.Typ == typ).ToList();
        }

        /// <summary>
		/// Liefert die Adressbucheinträge, auf die der Typ passt
		/// </summary>
		/// <param name="typ">Adressbuchtyp</param>
		/// <returns>Liste von RecordAdressbuch</returns>
		public List<EVwAdrbuch> KontaktNachTyp(string typ)
        {
            // Returns null, not an empty list, for a missing type; calling typ.Equals keeps a null
            // Eintragstyp from throwing.
            if (string.IsNullOrEmpty(typ))
                return null;
            else
                return Adressbuch.Where(p => typ.Equals(p.Eintragstyp)).ToList();
        }

        /// <summary>
		/// Liefert die Adressbucheinträge, auf die einer der Typen passt
		/// </summary>
		/// <param name="typen">Adressbuchtypen</param>
		/// <returns>Liste von RecordAdressbuch</returns>
		public List<EVwAdrbuch> KontaktNachTypen(string[] typen)
        {
            // Null and empty arrays both give null rather than an empty list.
            if (typen == null)
                return null;

            if (typen.Length == 0)
                return null;

            return Adressbuch.Where(p => typen.Contains(p.Eintragstyp)).ToList();
        }

        /// <summary>
		/// Liefert die Adressbucheinträge, auf die die Verwendung passt
		/// </summary>
		/// <param name="verwendung">Verwendung als Bitfeld</param>
		/// <returns>Liste von RecordAdressbuch</returns>
		public List<EVwAdrbuch> KontaktNachVerwendung(int verwendung)
        {
            // Every bit of verwendung must be set in the entry: with 6 (binary 110), Verwendung 7
            // or 6 match but 4 does not; 0 matches every entry.
            return Adressbuch.Where(p => (p.Verwendung & verwendung) == verwendung).ToList();
        }

        /// <summary>
        /// Findet die Messungen im Kessel die eine Vorlage für das Kesselformular sein können
        /// </summary>
        /// <param name="rk">Datensatz der Feuerstätte</param>
        public List<RecordMessung> MessungNachVorlage(RecordKessel rk)
        {
            // Both Objekt and Feuerstaette of the measurement must equal those of the template.
            return rk.Messungen.Where(p=>p.Objekt.Equals(rk.Objekt) && p.Feuerstaette.Equals(rk.Bezeichnung)).ToList();
        }

        /// <summary>
        /// Setzt Kriterium für Listen, auf denen andere listen aufbauen
        /// </summary>
        /// <param name="filter">Datensatz als Kriterium</param>
        public void SetFilterRecord(IRecBase filter = null)
        {
            filterRec = filter;
            // With no Feuerstätte under the new filter, the previous selection stays in place.
            if (Feuer.Count < 1)
                return;
            // Feuer[0] comes from the filtered list, so the filter check in SetEditRecord passes
            // here.
            SetEditRecord(Feuer[0]);    // Wählt die erste Anlage, ansonsten ist diese Null
        }
        
        #region Private Methods


        #region View binding

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            var anlage = sender as EFeuerstaette;

            if (anlage == null)
                return;

            // Reading Brennstoffe triggers LoadBrennstoffe, the only place koeffizienten is
            // created, so the property must be read before koeffizienten is used.
            if (e.Name.Equals("Koeffizienten") && Brennstoffe != null)
            {
                e.Value = koeffizienten.GetKoeffizienten(anlage.Brennstofftyp.Trim());  //!< Brennstoffkoeffizienten für das Objekt bereitstellen
            }

            // Forwarded for every request, including the Koeffizienten one after its value is set.
            InvokeGetExternalObject(sender, e);
        }
        #endregion

        private void DoOnFeuerAdded(object sender, GenericItemEventArgs<RecordKessel> e)
        {
            // Vorbelegung
            e.Item.Objekt = MasterRecord.Objekt;

            // A Parteiid already set, for example from a template or a party filter, is kept.
            if (e.Item.Parteiid == null)
                e.Item.Parteiid = MasterRecord.Parteiid;

            e.Item.UpdateState = RecordBase.UpdateStates.Inserted;

            // The Id is drawn at once without a transaction; InternalPostRecord only fills Ids
            // that are still null.
            e.Item.Id = GetNextId(null);

            // A null Intervall compares as false, so Pruefpflicht is only true for a positive
            // interval.
            e.Item.Pruefpflicht = (e.Item.Intervall)>0;
            e.Item.Table = TableFactoryAnlage.GetTableFeuerstaette(DevInfo.DbLoader.DbVersion);
        }
        
        /// <summary>
        /// Prüft ob die übergebenen Felder in einem Datensatz nicht null sind
        /// </summary>
        /// <param name="record">Datensatz</param>
        /// <param name="fields">Liste zu prüfende Felder</param>
        /// <returns>true wenn alle Felder belegt</returns>
        private bool CheckMandatoryFields(IRecBase record, List<string> fields)
        {
            // Setting 0 turns the check off entirely, even for a null record.
            if (DevInfo.Config.AndroidSettings.VerhaltenPflichtfelder == 0)   // ohne Prüfung, dann Erlaubt!
                return true;

            if (record == null)
                return false;

            // An empty field list counts as complete.
            foreach (var item in fields)
            {
                var rec = record.GetValue(item);

                if (rec == null || rec is System.DBNull)
                    return false;

                // Only null, DBNull and the empty string count as missing; whitespace or zero
                // count as filled.
                if (rec is string && string.IsNullOrEmpty((string)rec))
                    return false;
            }

            return true;
        }
        
        /// <summary>
        /// Wird aufgerufen, wenn eine Messung abgearbeitet wurde
        /// </summary>
        /// <returns>Fehlerstatus</returns>
        public PostLog MessungBearbeitet()
        {
            // Uses its own transaction, without the static lock, and commits only when the post
            // log has no error.
            using (IDataConnection conn = DbConn.OpenDataConnection())
            using (IDataTransaction trans = conn.GetDataTransaction(false))
            {
                PostLog log = MessungSpeichern(trans);
                if (log.Error)
                    trans.Rollback();
                else
                    trans.Commit();
                return log;
            }
        }

        public bool CheckMandatoryFields(int type)
        {
            if (type == 5)    // Messung bearbeitet?
                return CheckMandatoryEmissionFields();

            return CheckMandatoryFeuerFields();
        }

        /// <summary>
        /// Prüft die Pflichtfelder in der Messung
        /// </summary>
        /// <returns>true wenn alle Pflichtfelder belegt</returns>
        private bool CheckMandatoryEmissionFields()
        {
            return CheckMandatoryFields(Messung, MandatoryMessungFields);
        }

        /// <summary>
        /// Prüft die Pflichtfelder in der Feuerstätte
        /// </summary>
        /// <returns>true wenn alle Pflichtfelder belegt</returns>
        private bool CheckMandatoryFeuerFields()
        {
            return CheckMandatoryFields(editRecord, MandatoryFeuerFields);
        }

        /// <summary>
        /// Speichert die Messung unter Zugriff auf die Feuerstätte
        /// </summary>
        /// <returns>Fehlerstatus</returns>
        public PostLog MessungSpeichern(IDataTransaction trans)
        {
            // falls Neu, zur Kesselliste fügen (z.B. neue Feuerstätte wurde noch nicht gespeichert)
            // wenn Speichern erfolgt, wird auch die Emission gespeichert
            if (editRecord.UpdateState == RecordBase.UpdateStates.Inserted && !kessel.Contains(editRecord))
                kessel.Add(editRecord);

            // prüft ob die Emission neu aufgenommen wurde
            if (Messung != null && (Messung.UpdateState == RecordBase.UpdateStates.Inserted && !editRecord.Messungen.Contains(Messung)))
            {
                editRecord.Messungen.Add(Messung);	// Die Rückbeziehung auf den Vater um nach Objekt Feuerstätte suchen zu können, erfolgt in der Liste (OnItemAdded)!
                // LetzteMessung follows the date of the newly added measurement.
                editRecord.LetzteMessung = Messung.Datum;
                // unveränderte Feuerstätte als geändert markieren
                if (editRecord.UpdateState == RecordBase.UpdateStates.Unchanged)
                    editRecord.UpdateState = RecordBase.UpdateStates.Updated;
            }

            // editRecord must be set before this method is called; its first line reads it.
            return Post(trans);
        }

        /// <summary>
        /// Vorbereitungen für die Anlage mit übergebener Liste
        /// </summary>
        /// <param name="recListe">Evidenz</param>
        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            // Both are cleared so nothing selected under the previous master record survives.
            editRecord = null;
            Messung = null;
        }


        protected override System.Collections.IList GetRecordList()
        {
            if (!ListLoaded)
                Fill();
            return kessel;
        }

        /// <summary>
        /// Lädt die Liste und speichert den Masterdatensatz in der Queryabfrage
        /// </summary>
        protected override void Fill()
        {
            base.Fill();

            // Cleared before the MasterRecord check, so without a master the list stays empty.
            kessel.Clear();

            if (MasterRecord == null)
                return;

            TableDescription table = TableFactoryAnlage.GetTableFeuerstaette(DevInfo.DbLoader.DbVersion);

            // The query is always restricted to the master's Objekt.
            table.GetParameterByName("@Objekt").Value = MasterRecord.Objekt;        // setzt Parameter der TabellenKlasse mit Query für Objekt

            if (MasterRecord.Parteiid != null)  // zugriff auch auf Anlagen der Partei
            {
                // The party restriction is only added when the master has a Parteiid.
                table.SqlCondition += " AND X.ParteiID=@Parteiid";
                table.GetParameterByName("@Parteiid").Value = MasterRecord.Parteiid;
            }

            DbConn.QuickFill<RecordKessel>(table, kessel);
        }
        #endregion

        #region Evidenzbezogene Methoden

        /// <summary>
        /// Erzeugt eine neue Emissionsrecord
        /// </summary>
        public void CreateEmission()
        {
            // GetEditRecord may create a blank Feuerstätte first; a measurement always needs one
            // to bind to.
            if (GetEditRecord() == null)
                return;
            // An unsaved new measurement is kept rather than replaced.
            if (Messung != null && Messung.UpdateState == RecordBase.UpdateStates.Inserted)
                return;
            var newMessung = new RecordMessung { UpdateState = RecordBase.UpdateStates.Inserted, Objekt = MasterRecord.Objekt, Datum = DateTime.Today };
            Messung = newMessung;

            // The copy runs first so BindEmissionToKessel then overwrites the template's Objekt
            // and Feuerstaette.
            CopyMessungFromVorlage();
            BindEmissionToKessel();
        }

        /// <summary>
        /// Verknüpft die Emission mit der Feuerstätte
        /// </summary>
        private void BindEmissionToKessel()
        {
            Messung.Objekt = editRecord.Objekt;
            Messung.Feuerstaette = editRecord.Bezeichnung;
            Messung.OwnerRecord = editRecord;
        }

        /// <summary>
        /// Kopiert die Anlagendaten aus der Vorlagenliste aus der übergebenen Zeile
        /// </summary>
        /// <param name="position">Zeilennummer in der Vorlagenliste</param>
        public void CopyKesselFromVorlage(int position)
        {
            // A position outside Vorlagen throws.
            var rec = Vorlagen[position];
            if (rec == null || editRecord == null)
                return;
            editRecord.CopyValues(rec);
            // Cleared so InternalPostRecord draws a new Id instead of reusing the template's.
            editRecord.Id = null;

            // Null when the template has no Aufgaben.
            editRecord.Intervall = rec.Aufgaben?.Periode;

            editRecord.Objekt = MasterRecord.Objekt;
            editRecord.Table = kessel.Table;
            editRecord.RecordList = kessel;

            // Cleared so the user must enter a new number; CheckRecord rejects an empty one.
            editRecord.Bezeichnung = null;

            // The current filter wins over the chimney and party taken from the template.
            var fg = filterRec as RecordFang;
            if (fg != null)
                editRecord.Rauchfang = fg.Bezeichnung;

            var rp = filterRec as RecordPartei;
            if (rp != null)
                editRecord.Parteiid = rp.Id;
        }

        /// <summary>
        /// Sucht die erste Emission mit übereinstimmenden Daten und kopiert die Daten.
        /// Anschliessend wird die Emission mit den aktuellen Datenkonstellationen überschrieben!
        /// </summary>
        private void CopyMessungFromVorlage()
        {
            // The first template with the same Brennstoffart and at least one matching measurement
            // is used, and of it the first measurement; with no match Messung keeps only its
            // defaults.
            foreach (var item in Vorlagen)
            {
                if (editRecord.Brennstoffart == item.Brennstoffart)
                {
                    var result = MessungNachVorlage(item);
                    if (result.Count > 0)
                    {
                        Messung.CopyValues(result[0]);
                        Messung.Id = null;
                        Messung.Objekt = MasterRecord.Objekt;
                        Messung.Datum = DateTime.Today;
                        return;
                    }
                }
            }
        }

        protected override bool InternalPostRecord(IDataTransaction trans, IRecBase record)
        {
            if (record is RecordKessel kessel)
            {
                // Only changed measurements without an Id get one, drawn within the posting
                // transaction.
                foreach (var p in kessel.Messungen.Where(m => m.UpdateState != RecordBase.UpdateStates.Unchanged && m.Id == null))
                {
                    p.Id = GetNextId(trans);

                    var pe = kessel.Letztepruefung;
                    var pd = p.Datum;
                    // Letztepruefung only moves forward and only if already set; a null value
                    // stays null. A stored date earlier than the measurement date is replaced by
                    // the measurement date.
                    if (pe != null && pd != null && pe < pd)
                    {
                        kessel.Letztepruefung = p.Datum;
                    }
                }

                // Covers records copied from a template, whose Id was cleared.
                if (kessel.Id == null)
                    kessel.Id = GetNextId(trans);

            }
            return base.InternalPostRecord(trans, record);
        }

        /// <summary>
        /// Erzeugt eine Post Liste der Feuerstätten im DetailPost bzw. wird von dieser Klasse aufgerufen
        /// </summary>
        /// <param name="transaction">DataTransaction</param>
        protected override void PostTable(IDataTransaction transaction)
        {
            kessel.Post(transaction, false);
        }
        
        /// <summary>
        /// Prüft ob gegebene Anlage gültig ist
        /// </summary>
        /// <param name="rec">Datensatz der Feuerstätte</param>
        public void CheckRecord(RecordKessel rec)
        {
            if (rec == null)
                throw new Exception("Keine Feuerstätte angegeben!");

            if (string.IsNullOrEmpty(rec.Bezeichnung))
                throw new Exception("Keine Feuerstättennummer angegeben!");

            // New records are rejected when any listed Feuerstätte already has this number.
            if (rec.UpdateState == RecordBase.UpdateStates.Inserted && kessel.FirstOrDefault(p => p.Bezeichnung.Equals(rec.Bezeichnung)) != null)
                throw new Exception("Feuerstättennummer ist bereits vorhanden!");

            // Also catches an existing record renamed onto another record's number; the record
            // itself is excluded.
            if (kessel.FirstOrDefault(p => p.Bezeichnung.Equals(rec.Bezeichnung) && p.Equals(rec)==false) != null)
                throw new Exception("Feuerstättennummer ist bereits vorhanden!");

            // Baujahr may be empty; otherwise it must lie between 1940 and 2100 inclusive.
            if (rec.W_baujahr != null)
                if ((rec.W_baujahr < 1940) || (rec.W_baujahr > 2100))
                    throw new Exception("Baujahr der Feuerstätte ungültig!");
        }

        /// <summary>
        /// Sucht den höchsten Wert innerhalb der Kesselliste
        /// </summary>
        public string GetHighestKesselNumber()
        {
            // With an empty list, or no digits in any number, "1" is returned.
            string result = "1", value;
            int max = 0;
            for (int i = 0; i < kessel.Count; i++) 
            {
                // Only the first run of digits counts: "FS12" gives 12.
                value = Regex.Match(kessel[i].Bezeichnung, @"\d+").Value;
                int iValue;
                if (int.TryParse(value, out iValue) && max < iValue)
                {
                    // The number with the highest value is kept with its text and incremented, so
                    // "FS12" becomes "FS13"; Replace changes every occurrence of that digit run.
                    result = kessel[i].Bezeichnung.Replace(value, (iValue + 1).ToString());
                    max = iValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Liefert eine Liste der für den aktuellen Kessel zulässigen Brennstoffe
        /// </summary>
        public IList<EBrennstoff> ZulaessigeBrennstoffListe()
        {
            // Without a selected Feuerstätte all fuels are returned.
            if (editRecord == null)
                return Brennstoffe;
            return Brennstoffe.Where(p => p.Brennstoffart == editRecord.Brennstoffart).ToList();
        }

        #endregion

        #region RFG Kennung

        public object GetMangelZuordnung(object sender)
        {
            var mangel = sender as EMangel;
            if (mangel == null)
                return null;

            // Chimneys are checked first, so when an Id matches both, the chimney label wins.
            RecordKennung rf = Rfg.FirstOrDefault(p => p.Id == mangel.Datensatz);
            if (rf != null)
                return "Fang " + rf.Kennung;

            RecordKessel rk = Feuer.FirstOrDefault(p => p.Id == mangel.Datensatz);
            if (rk != null)
                return "Anl. " + rk.Bezeichnung;

            return null;
        }

        #endregion

        #region Lazy Load o Datenzugriffe
        /// <summary>
        /// Brennstofflist, Lade bei Zugriff
        /// </summary>
        public RecordList<EBrennstoff> Brennstoffe
        {
            get
            {
                // Loaded once and kept until ReloadTables clears it.
                return brennstoffe ?? (brennstoffe = LoadBrennstoffe());
            }
        }
        private RecordList<EBrennstoff> LoadBrennstoffe()
        {
            brennstoffe = new RecordList<EBrennstoff>(DbConn, TableFactoryAnlage.GetTableBrennstoffe(DevInfo.DbLoader.DbVersion));
            brennstoffe.Load();
            koeffizienten = new BrennstoffKoeffizientenLoader(brennstoffe); //!< Enthält die Koeffizienten der gelesenen Brennstoffe

            return brennstoffe;
        }

        /// <summary>
        /// Lesen der Anlagendaten aus den Vorgängerobjekten innerhalb des Objektes
        /// </summary>
        public RecordList<RecordKessel> Vorlagen
        {
            get { return vorlagen ?? (vorlagen = LoadVorlagen()); }
        }
        private RecordList<RecordKessel> LoadVorlagen()
        {
            vorlagen = new RecordList<RecordKessel>(DbConn, TableFactoryAnlage.GetTableVorlagen(DevInfo.DbLoader.DbVersion));
            vorlagen.Load();
            return vorlagen;
        }

        /// <summary>
        /// Messgeräte-Liste, Lade bei Zugriff
        /// </summary>
        public RecordList<RecordMessgeraet> Messgeraete
        {
            get { return messgeraete ?? (messgeraete = LoadMessgeraete()); }
        }
        private RecordList<RecordMessgeraet> LoadMessgeraete()
        {
            messgeraete = new RecordList<RecordMessgeraet>(DbConn, TableFactoryAnlage.GetTableMessgeraete(DevInfo.DbLoader.DbVersion));
            messgeraete.Load();

            return messgeraete;
        }

        /// <summary>
        /// Eingabelist, Lade bei Zugriff
        /// </summary>
        public RecordList<RecordEingabe> Eingabe
        {
            get {
                return eingabe ?? (eingabe = LoadEingabe());
            }
        }	        
        private RecordList<RecordEingabe> LoadEingabe()
        {
            eingabe = new RecordList<RecordEingabe>(DbConn, TableFactoryAnlage.GetTableEingabe(DevInfo.DbLoader.DbVersion));
            eingabe.Load();
            return eingabe;
        }

        /// <summary>
        /// Adressbuchlist, Lade bei Zugriff
        /// </summary>
        public RecordList<EVwAdrbuch> Adressbuch
        {
            get
            {
                return adressbuch ?? (adressbuch = LoadAdressbuch());
            }
        }
        private RecordList<EVwAdrbuch> LoadAdressbuch()
        {
            adressbuch = new RecordList<EVwAdrbuch>(DbConn, TableFactoryAnlage.GetTableAdressbuch(DevInfo.DbLoader.DbVersion));
            adressbuch.Load();
            return adressbuch;
        }

        /// <summary>
        /// RfgList, hole bei Bedarf aus der DB
        /// </summary>
        public RecordList<RecordKennung> Rfg
        {
            // Queries the database on every read and replaces rfg.
            get { return LoadRfg(MasterRecord?.Objekt); }
        }
        /// <summary>
        /// Lädt die RfgListe mit allen Rauchfängen innerhalb des Objektes
        /// </summary>
        /// <param name="objekt">Objektschlüssel</param>
        /// <returns>Ref auf Liste</returns>
        public RecordList<RecordKennung> LoadRfg(string objekt)
        {
            TableDescription tab = TableFactoryAnlage.GetTableRFGNR(DevInfo.DbLoader.DbVersion);
            tab.GetParameterByName("@Objekt").Value = objekt;
            rfg = new RecordList<RecordKennung>(DbConn, tab);
            rfg.Load();
            return rfg;
        }

        #endregion

        event DataChangeEventHandler IDetail<RecordKessel>.OnDataChange
        {
            // Handlers subscribed through IDetail end up on the base OnDataChange event.
            add { base.OnDataChange += value; }
            remove { base.OnDataChange -= value; }
        }
    }
}
