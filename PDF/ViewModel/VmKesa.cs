/*
 * Connects a record of type ERauchfang or EFeuerstaette to catalog tables of manufacturers and
 * types, and copies a chosen catalog type's data into that record. LoadRecord decides which record
 * is active, and every later member tests recFang first, so that record wins whenever it is set.
 * Manufacturer lists are loaded from the database on first use and then cached. Type lists are
 * reloaded on each request and kept in fields that KesaTypen reads. Manufacturer lookups set
 * kesaHersteller and herstellerId, which later type loads and WriteRecord fall back on, and
 * writing is allowed only when the license option read at construction is on.
 */
using LorleVel;
using ValreVio;
using QuaneNo.Records.TablesEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PDF.ViewModel {
    public class VmKesa : ViewModelBase {
        /// <summary>
        /// Option name whose stored value must be exactly "J" for KesaOptionen to report the
        /// license as present.
        /// </summary>
        public const string OPTNAM_KESAVOLL = "KESAVOLL";

        /// <summary>
        /// Created in the constructor and never replaced, so KesaLizenzVorhanden can read it
        /// without a null check.
        /// </summary>
        KesaOptionen optionen;
        /// <summary>
        /// recFang and recFeuer are the active target records; branches test recFang first, so if
        /// both are set the recFeuer paths are not taken.
        /// </summary>
        ERauchfang recFang;
        EFeuerstaette recFeuer;

        /// <summary>
        /// Last manufacturer chosen by a lookup or a write; WriteRecord uses it when the caller
        /// passes no manufacturer.
        /// </summary>
        IKesaHersteller kesaHersteller;
        /// <summary>
        /// Manufacturer id used for type queries; set by manufacturer lookups and by
        /// GetFilteredType when given a non-negative id.
        /// </summary>
        int? herstellerId;
        /// <summary>
        /// Lazily filled caches; once loaded they are not reloaded for the lifetime of this
        /// instance.
        /// </summary>
        RecordList<EKesafanghersteller> kesaFangHersteller;
        RecordList<EKesakesselhersteller> kesaKesselHersteller;
        /// <summary>
        /// Stay null until LoadFangTypen or LoadKesselTypen runs, so KesaTypen needs one of those
        /// loads to have happened first.
        /// </summary>
        RecordList<EKesafangtypen> fangTypen;
        RecordList<EKesakesseltypen> kesselTypen;

        /// <summary>
        /// Returns false only when the license is missing; otherwise it returns true even when no
        /// record is loaded and nothing is written.
        /// </summary>
        public bool WriteRecord(IKesaHersteller hersteller, IKesa selectedType) {
            if (!KesaLizenzVorhanden)
                return false;

            if (recFang != null) {
                WriteFang(hersteller != null ? hersteller : kesaHersteller, selectedType);
            } else if (recFeuer != null) {
                WriteKessel(hersteller != null ? hersteller : kesaHersteller, selectedType);
            }
            return true;
        }

        public int? HerstellerId {
            get { 
                return herstellerId;  
            }
        }

        /// <summary>
        /// Yields null when Ctrl is not a DbController; DbConn tolerates that, but LoadOptions and
        /// the list loaders dereference it directly.
        /// </summary>
        protected DbController Controller {
            get { 
                return Ctrl as DbController;
            }
        }

        protected IDbConnectionModul DbConn {
            get { 
                return Controller?.DbConnection;
            }
        }

        /// <summary>
        /// Requires LoadRecord to have set one of the two records; it reads the name text stored on
        /// the record, not the catalog.
        /// </summary>
        public string Hersteller {
            get { 
                if (recFang != null)
                    return recFang.Fabrikat;

                return recFeuer.Kesselhersteller;
            }
        }

        public bool KesaLizenzVorhanden {
            get { return optionen.KesaLizenziert; }
        }

        /// <summary>
        /// Options are read at once, so the controller's data provider must supply an "Optionen"
        /// module when the view model is built.
        /// </summary>
        public VmKesa(ControllerBase ctrl) : base(ctrl) {
            LoadOptions();
        }

        void LoadOptions() {
            var dmOptionen = (IDataOptionen)Controller.DataProvider.GetDataModul("Optionen");
            optionen = new KesaOptionen(Controller, dmOptionen);
        }

        /// <summary>
        /// The first access queries the database and later accesses return the same list object.
        /// </summary>
        public RecordList<EKesafanghersteller> KesaFangHersteller {
            get {
                return kesaFangHersteller ?? (kesaFangHersteller = LoadFangHersteller());
            }
        }

        /// <summary>
        /// Virtual so a subclass can supply the list; the table layout is chosen from the database
        /// version reported by the loader, and rows are ordered by short name.
        /// </summary>
        protected virtual RecordList<EKesafanghersteller> LoadFangHersteller() {
            var list = new RecordList<EKesafanghersteller>(DbConn, 
                TableFactory.GetTableKesafanghersteller(Controller.DevInfo.DbLoader.DbVersion));
            list.Table.SqlOrder = "ORDER BY KURZBEZEICHNUNG";
            list.Load();
            return list;
        }

        public RecordList<EKesakesselhersteller> KesaKesselHersteller {
            get {
                return kesaKesselHersteller ?? (kesaKesselHersteller = LoadKesselHersteller());
            }
        }

        /// <summary>
        /// Same pattern as LoadFangHersteller, but the table comes from the QuaneNo.Base factory.
        /// </summary>
        protected virtual RecordList<EKesakesselhersteller> LoadKesselHersteller() {
            var list = new RecordList<EKesakesselhersteller>(DbConn, 
                QuaneNo.Base.TableFactory.GetTableKesakesselhersteller(Controller.DevInfo.DbLoader.DbVersion));
            list.Table.SqlOrder = "ORDER BY KURZBEZEICHNUNG";
            list.Load();
            return list;
        }

        /// <summary>
        /// Builds a fresh query filtered by manufacturer id on each call and replaces the cached
        /// fangTypen, so KesaTypen afterwards reflects the last manufacturer queried.
        /// </summary>
        public RecordList<EKesafangtypen> LoadFangTypen(int? herstId) {
            fangTypen = new RecordList<EKesafangtypen>(DbConn,
                QuaneNo.Base.TableFactory.GetTableKesafangtypen(Controller.DevInfo.DbLoader.DbVersion));
            fangTypen.Table.SqlCondition = "WHERE Herstellerid=@Herstellerid";
            fangTypen.Table.GetParameterByName("@Herstellerid").Value = herstId;
            fangTypen.Table.SqlOrder = "ORDER BY BEZEICHNUNG";
            fangTypen.Load();
            return fangTypen;
        }

        /// <summary>
        /// Same as LoadFangTypen, but the table definition does not depend on the database version.
        /// </summary>
        public RecordList<EKesakesseltypen> LoadKesselTypen(int? herstId) {
            kesselTypen = new RecordList<EKesakesseltypen>(DbConn,
                TableFactoryKesa.GetTableKesakesseltypen());
            kesselTypen.Table.SqlCondition = "WHERE Herstellerid=@Herstellerid";
            kesselTypen.Table.GetParameterByName("@Herstellerid").Value = herstId;
            kesselTypen.Table.SqlOrder = "ORDER BY BEZEICHNUNG";
            kesselTypen.Load();
            return kesselTypen;
        }

        /// <summary>
        /// Builds a new list on every read; returns null when no record is loaded.
        /// </summary>
        public IList<IKesa> KesaHersteller {
            get {
                if (recFang != null)
                    return KesaFangHersteller.ToList<IKesa>();
                else if (recFeuer != null)
                    return KesaKesselHersteller.ToList<IKesa>();
                else return null;
            }
        }

        /// <summary>
        /// Reflects whatever type list was loaded last, not necessarily the one for the current
        /// manufacturer.
        /// </summary>
        public IList<IKesa> KesaTypen {
            get {
                if (recFang != null)
                    return fangTypen.ToList<IKesa>();
                else if (recFeuer != null)
                    return kesselTypen.ToList<IKesa>();
                else return null;
            }
        }

        /// <summary>
        /// Matches a case-insensitive substring of each entry's Anzeige text, e.g. "ab" matches
        /// "XAbc". The first match becomes the current manufacturer; with no match the previous
        /// selection is kept. The kessel list is searched whenever recFang is null, including when
        /// no record is loaded.
        /// </summary>
        public IList GetFilteredHersteller(string hersteller) {
            if (recFang == null) {
                var herstellerFeuer = KesaKesselHersteller.Where(p => {
                    return p.Anzeige.Contains(hersteller, StringComparison.InvariantCultureIgnoreCase);
                }).ToList();

                if (herstellerFeuer.Any()) {
                    kesaHersteller = herstellerFeuer[0];
                    herstellerId = herstellerFeuer[0].Herstellerid;
                }
                return herstellerFeuer;
            }

            var herstellerFang = KesaFangHersteller.Where(p => {
                return p.Anzeige.Contains(hersteller, StringComparison.InvariantCultureIgnoreCase);
            }).ToList();

            if (herstellerFang.Any()) {
                kesaHersteller = herstellerFang[0];
                herstellerId = herstellerFang[0].Herstellerid;
            }
            return herstellerFang;
        }

        /// <summary>
        /// The lifted comparison is false for null, so a null or negative herstId keeps the
        /// previous herstellerId. An empty typBez returns all types of that manufacturer; otherwise
        /// Contains is case-sensitive, unlike the manufacturer filter.
        /// </summary>
        public IList<IKesa> GetFilteredType(int? herstId, string typBez) {
            if (herstId >= 0)
                herstellerId = herstId;
            
            if (recFang == null) {
                if (string.IsNullOrEmpty(typBez))
                    return LoadKesselTypen(HerstellerId).ToList<IKesa>();

                return LoadKesselTypen(HerstellerId)?.Where(p => {
                    return p.Anzeige.Contains(typBez);
                }).ToList<IKesa>();
            } else {
                if (string.IsNullOrEmpty(typBez))
                    return LoadFangTypen(HerstellerId).ToList<IKesa>();

                return LoadFangTypen(HerstellerId)?.Where(p => {
                    return p.Anzeige.Contains(typBez);
                }).ToList<IKesa>();
            }
        }

        /// <summary>
        /// Same as the other overload, but the caller picks the fang or kessel list through
        /// fuerFang instead of the loaded record deciding.
        /// </summary>
        public IList<IKesa> GetFilteredType(bool fuerFang, int? herstId, string typBez) {
            if (herstId >= 0)
                herstellerId = herstId;

            if (!fuerFang) {
                if (string.IsNullOrEmpty(typBez))
                    return LoadKesselTypen(HerstellerId).ToList<IKesa>();

                return LoadKesselTypen(HerstellerId)?.Where(p => {
                    return p.Anzeige.Contains(typBez);
                }).ToList<IKesa>();
            } else {
                if (string.IsNullOrEmpty(typBez))
                    return LoadFangTypen(HerstellerId).ToList<IKesa>();

                return LoadFangTypen(HerstellerId)?.Where(p => {
                    return p.Anzeige.Contains(typBez);
                }).ToList<IKesa>();
            }
        }

        /// <summary>
        /// Clears both fields first so a record from an earlier call cannot linger. The exchange
        /// object is tried as ERauchfang first; if it is neither type, both fields stay null.
        /// </summary>
        public void LoadRecord() {
            recFang = null;
            recFeuer = null;
            recFang = Ctrl.ExchangeObject as ERauchfang;
            if (recFang == null)
                recFeuer = Ctrl.ExchangeObject as EFeuerstaette;
        }

        /// <summary>
        /// Returns true only for ERauchfang, and that branch leaves any earlier recFeuer in place.
        /// An EFeuerstaette clears recFang and returns false, and any other receiver changes
        /// nothing.
        /// </summary>
        public bool LoadRecord(IKesaReceiver kesaReceiver) {
            if (kesaReceiver is ERauchfang) {
                recFang = kesaReceiver as ERauchfang;
                return true;
            } else if (kesaReceiver is EFeuerstaette) {
                recFang = null;
                recFeuer = kesaReceiver as EFeuerstaette;
            }
            return false;
        }

        /// <summary>
        /// A stored manufacturer id wins over the stored name and is matched against the catalog
        /// Id. herstellerId is set even when no catalog row matches. Without an id, the name goes
        /// through GetFilteredHersteller's substring search. If the fang record has neither id nor
        /// name, the code falls through to the recFeuer check. Returns null when nothing is stored.
        /// </summary>
        public IList GetCurrentHersteller() {
            if (recFang != null) {
                if (recFang.Kesaherstellerid != null) {
                    herstellerId = recFang.Kesaherstellerid;
                    var herstellerFang = KesaFangHersteller.Where(p => {
                        return p.Id == recFang.Kesaherstellerid;
                    }).ToList();
                    if (herstellerFang.Any())
                        kesaHersteller = herstellerFang[0];
                    return herstellerFang;
                } else if (!string.IsNullOrEmpty(recFang.Fabrikat)) {
                    return GetFilteredHersteller(recFang.Fabrikat);
                }
            }

            if (recFeuer != null) {
                if (recFeuer.Kesaherstellerid != null) {
                    herstellerId = recFeuer.Kesaherstellerid;
                    var herstellerFang = KesaKesselHersteller.Where(p => {
                        return p.Id == recFeuer.Kesaherstellerid;
                    }).ToList();
                    if (herstellerFang.Any())
                        kesaHersteller = herstellerFang[0];
                    return herstellerFang;
                } else if (!string.IsNullOrEmpty(recFeuer.Kesselhersteller)) {
                    return GetFilteredHersteller(recFeuer.Kesselhersteller);
                }
            }
            return null;
        }

        /// <summary>
        /// Loads the types for the record's stored manufacturer id, or for HerstellerId when the
        /// record has none. type is null when no loaded type has the record's Kesatypid. The else
        /// branch needs recFeuer to be set.
        /// </summary>
        public IList<IKesa> GetCurrentTypen(out int i, out string type) {
            if (recFang != null) {
                var kesaTypen = LoadFangTypen(recFang.Kesaherstellerid != null ? recFang.Kesaherstellerid : HerstellerId);
                var aktTyp = kesaTypen.Find(p => p.Id == recFang.Kesatypid);
                i = kesaTypen.IndexOf(aktTyp);
                type = aktTyp?.Anzeige;
                return kesaTypen.ToList<IKesa>();
            } else {
                var kesaTypen = LoadKesselTypen(recFeuer.Kesaherstellerid != null ? recFeuer.Kesaherstellerid : HerstellerId);
                var aktTyp = kesaTypen.Find(p => p.Id == recFeuer.Kesatypid);
                i = kesaTypen.IndexOf(aktTyp);
                type = aktTyp?.Anzeige;
                return kesaTypen.ToList<IKesa>();
            }
        }

        /// <summary>
        /// Fabrikat first receives the short name, but TakeKesaFang overwrites it with the full
        /// Bezeichnung, so the short name remains only when no EKesafangtypen was selected.
        /// </summary>
        void WriteFang(IKesaHersteller hersteller, IKesa selectedType) {
            kesaHersteller = hersteller;
            if (kesaHersteller != null)
                recFang.Fabrikat = kesaHersteller.Kurzbezeichnung;

            var kesaFang = selectedType as EKesafangtypen;
            if (kesaFang == null)
                return;

            TakeKesaFang(recFang, kesaHersteller, kesaFang);
        }

        /// <summary>
        /// Unlike WriteFang, the manufacturer id is written here from the manufacturer itself.
        /// Kesselhersteller is again overwritten with Bezeichnung when a type is given.
        /// </summary>
        void WriteKessel(IKesaHersteller hersteller, IKesa selectedType) {
            kesaHersteller = hersteller;
            if (kesaHersteller != null) {
                recFeuer.Kesselhersteller = kesaHersteller.Kurzbezeichnung;
                recFeuer.Kesaherstellerid = kesaHersteller.Id;
            }
            
            var kesaFeuer = selectedType as EKesakesseltypen;
            if (kesaFeuer == null)
                return;

            TakeKesaKessel(recFeuer, kesaHersteller, kesaFeuer, DbConn);
        }

        /// <summary>
        /// Static so a kessel type can be applied to an EFeuerstaette without a view model. A null
        /// manufacturer sets Kesselhersteller to null. Fields whose mapping finds no case keep
        /// their old values.
        /// </summary>
        public static void TakeKesaKessel(EFeuerstaette recFeuer, IKesaHersteller hersteller, 
            EKesakesseltypen kesaFeuer, IDbConnectionModul DbConn) {

            recFeuer.Kesselhersteller = hersteller?.Bezeichnung;
            recFeuer.W_type = kesaFeuer.Bezeichnung;
            recFeuer.Nennleistung_max = kesaFeuer.Nennwaermeleistung;
            recFeuer.W_baujahr = kesaFeuer.Erstaufnahme;
            // Scaled down by ten, e.g. a catalog value of 130 is stored as 13.
            recFeuer.Vb_abgasstutzen = kesaFeuer.Abgasstutzen / 10;
            // Only "H" and "L" are mapped, to "P1" and "N1"; any other value leaves Vbdruckklasse
            // unchanged.
            if (kesaFeuer.Ueberunterdruck == "H") {
                recFeuer.Vbdruckklasse = "P1";
            } else if (kesaFeuer.Ueberunterdruck == "L") {
                recFeuer.Vbdruckklasse = "N1";
            }

            recFeuer.Kesatypid = kesaFeuer.Id;

            // Several catalog fuel ids share one result, e.g. 10 and 11 both give "Ö"/"OH", and 12
            // to 14 give "Ö"/"OS". An id not listed leaves both fields as they were.
            switch (kesaFeuer.Brennstoffid) {
            case 0:
                recFeuer.Brennstoffart = "?";
                recFeuer.Brennstofftyp = "SO";
                break;
            case 10:
                recFeuer.Brennstoffart = "Ö";
                recFeuer.Brennstofftyp = "OH";
                break;
            case 11:
                recFeuer.Brennstoffart = "Ö";
                recFeuer.Brennstofftyp = "OH";
                break;
            case 12:
                recFeuer.Brennstoffart = "Ö";
                recFeuer.Brennstofftyp = "OS";
                break;
            case 13:
                recFeuer.Brennstoffart = "Ö";
                recFeuer.Brennstofftyp = "OS";
                break;
            case 14:
                recFeuer.Brennstoffart = "Ö";
                recFeuer.Brennstofftyp = "OS";
                break;
            case 15:
                recFeuer.Brennstoffart = "Ö";
                recFeuer.Brennstofftyp = "Ö1";
                break;
            case 20:
                recFeuer.Brennstoffart = "G";
                recFeuer.Brennstofftyp = "EG";
                break;
            case 21:
                recFeuer.Brennstoffart = "G";
                recFeuer.Brennstofftyp = "EG";
                break;
            case 25:
                recFeuer.Brennstoffart = "G";
                recFeuer.Brennstofftyp = "BG";
                break;
            case 30:
                recFeuer.Brennstoffart = "G";
                recFeuer.Brennstofftyp = "FL";
                break;
            case 31:
                recFeuer.Brennstoffart = "G";
                recFeuer.Brennstofftyp = "FL";
                break;
            case 40:
                recFeuer.Brennstoffart = "G";
                recFeuer.Brennstofftyp = "FL";
                break;
            case 50:
                recFeuer.Brennstoffart = "F";
                recFeuer.Brennstofftyp = "KK";
                break;
            case 60:
                recFeuer.Brennstoffart = "F";
                recFeuer.Brennstofftyp = "KK";
                break;
            case 70:
                recFeuer.Brennstoffart = "F";
                recFeuer.Brennstofftyp = "KK";
                break;
            case 80:
                recFeuer.Brennstoffart = "F";
                recFeuer.Brennstofftyp = "SH";
                break;
            case 81:
                recFeuer.Brennstoffart = "F";
                recFeuer.Brennstofftyp = "SH";
                break;
            case 85:
                recFeuer.Brennstoffart = "F";
                recFeuer.Brennstofftyp = "PL";
                break;
            }

            // Runs an extra query per call; Bez1 changes only when the id is positive and a
            // category row with that Id exists.
            if (kesaFeuer.Kategorieid > 0) {
                var tabKate = new RecordList<EKesakategorie>(DbConn, QuaneNo.Base.TableFactory.GetTableKesakategorie());
                tabKate.Table.SqlCondition = "WHERE Id=@Id";
                tabKate.Table.GetParameterByName("@Id").Value = kesaFeuer.Kategorieid;
                tabKate.Load();
                if (tabKate.Items.Any()) {
                    recFeuer.Bez1 = tabKate.Items[0].Bezeichnung;
                }
            }

            // Ids 10 and 20 give "G", 60 and 70 give "B", and every other listed id gives "A";
            // unlisted ids leave Brennertyp unchanged.
            switch (kesaFeuer.Kategorieid) {
            case 10:
                recFeuer.Brennertyp = "G";
                break;
            case 16:
                recFeuer.Brennertyp = "A";
                break;
            case 20:
                recFeuer.Brennertyp = "G";
                break;
            case 26:
                recFeuer.Brennertyp = "A";
                break;
            case 30:
                recFeuer.Brennertyp = "A";
                break;
            case 31:
                recFeuer.Brennertyp = "A";
                break;
            case 32:
                recFeuer.Brennertyp = "A";
                break;
            case 33:
                recFeuer.Brennertyp = "A";
                break;
            case 34:
                recFeuer.Brennertyp = "A";
                break;
            case 40:
                recFeuer.Brennertyp = "A";
                break;
            case 41:
                recFeuer.Brennertyp = "A";
                break;
            case 42:
                recFeuer.Brennertyp = "A";
                break;
            case 43:
                recFeuer.Brennertyp = "A";
                break;
            case 44:
                recFeuer.Brennertyp = "A";
                break;
            case 50:
                recFeuer.Brennertyp = "A";
                break;
            case 51:
                recFeuer.Brennertyp = "A";
                break;
            case 52:
                recFeuer.Brennertyp = "A";
                break;
            case 53:
                recFeuer.Brennertyp = "A";
                break;
            case 54:
                recFeuer.Brennertyp = "A";
                break;
            case 60:
                recFeuer.Brennertyp = "B";
                break;
            case 70:
                recFeuer.Brennertyp = "B";
                break;
            case 80:
                recFeuer.Brennertyp = "A";
                break;
            }
        }

        /// <summary>
        /// Static counterpart of TakeKesaKessel for EKesafangtypen. The manufacturer id comes from
        /// the type's Herstellerid rather than from the hersteller argument.
        /// </summary>
        public static void TakeKesaFang(ERauchfang recFang, IKesaHersteller hersteller, 
            EKesafangtypen kesaFang) {

            recFang.Fabrikat = hersteller?.Bezeichnung;
            recFang.Kesaherstellerid = kesaFang.Herstellerid; 
            recFang.Fangtype = kesaFang.Bezeichnung;
            recFang.Bez1 = kesaFang.Bezeichnungb;
            recFang.Bez2 = kesaFang.Bezeichnungc;
            recFang.Temperaturklasse = kesaFang.Klasstemp;
            recFang.Fangart_druck = kesaFang.Klassdruck;
            recFang.Russbrandklasse = kesaFang.Russbrandbest;
            // Keeps the first character, e.g. "W2" becomes "W". A null value yields null, while an
            // empty string throws and is swallowed, leaving the earlier Kondensatklasse.
            try {
                recFang.Kondensatklasse = kesaFang.Klasstrockenfeucht?.Substring(0, 1);
            } catch {}

            // Z07 is overwritten only when the text parses as a float, which uses the current
            // culture's number format.
            float korWiderst;
            if (float.TryParse(kesaFang.Korrosionswid, out korWiderst)) {
                recFang.Z07 = korWiderst;
            }
            recFang.Cezeichen = kesaFang.Konformitaet;
            // Derived from the value just assigned, so an empty or null Konformitaet marks the
            // sign as absent.
            recFang.Cezeichenvorh = !string.IsNullOrEmpty(recFang.Cezeichen);
            recFang.Kesatypid = kesaFang.Id;

            // Reads Kondensatklasse as it stands after the step above: "W" gives "FU", "D" gives
            // "FE", and anything else leaves Fangart unchanged.
            if (recFang.Kondensatklasse == "W") {
                recFang.Fangart = "FU";
            } else if (recFang.Kondensatklasse == "D") {
                recFang.Fangart = "FE";
            }
        }

        // Interne Lizenzinformation ermitteln
        class KesaOptionen {
            /// <summary>
            /// Get-only, so it is fixed when the object is constructed.
            /// </summary>
            public bool KesaLizenziert {
                get;
            }

            public KesaOptionen(DbController cont, IDataOptionen dmOptionen) {
                // Only the exact string "J" counts as licensed; any other value, including a
                // different case, does not.
                KesaLizenziert = dmOptionen.GetStrOption(OPTNAM_KESAVOLL) == "J";
            }
        }
    }
}
