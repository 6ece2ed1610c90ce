/*
 * Holds the keys that tie a Befund to database rows (Objekt, Partei, Rauchfang, Feuerstaette,
 * Leistung, Termin, Aufgaben and others), seeded from a master record when one is given. Keys left
 * unset are filled lazily on first read: each getter calls a Load method that runs a scalar SQL
 * query built from whichever other key is already known, and caches a non-null result in its
 * backing field. Merge and CopyFromPrevious fill remaining gaps from another instance. Id is
 * chosen from the key named by the last entry of Befundtables.
 */
using PDF.Parser.Configs;
using PDF.Parser.Interfaces;
using System;
using System.Collections.Generic;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using static PDF.Parser.Parser.BaseParser;
using static PDF.Parser.Parser.FormParser;

namespace PDF.Engine {
    public class BefundParams : IBefundParams {
        private const string KO_FANG1 = "SELECT R.ID FROM Feuerstaette F JOIN Rauchfang R ON F.Objekt=R.Objekt AND F.Rauchfang=R.Bezeichnung WHERE F.ID=@Id AND F.Objekt=@Objekt";
        private const string KO_FANG2 = "SELECT R.ID FROM VW_Leistung L JOIN Rauchfang R ON L.Objekt=R.Objekt AND L.Rauchfang=R.Bezeichnung WHERE L.KBID=@Id AND L.Objekt=@Objekt";
        private const string KO_FANG3 = "SELECT R.ID FROM Aufgaben A JOIN Rauchfang R ON A.Objekt=R.Objekt AND A.ReferenzID=R.ID WHERE A.ID=@Id AND A.Objekt=@Objekt";
        /// <summary>
        /// KO_PARTEI2 and KO_PARTEI3 take MIN because a Rauchfang or Leistung can match several
        /// rows, and only one Partei is wanted.
        /// </summary>
        private const string KO_PARTEI1 = "SELECT ParteiId FROM Feuerstaette F WHERE F.ID=@Id AND F.Objekt=@Objekt";
        private const string KO_PARTEI2 = "SELECT MIN(F.ParteiId) FROM Feuerstaette F JOIN Rauchfang R ON F.Objekt=R.Objekt AND F.Rauchfang=R.Bezeichnung WHERE R.ID=@Id AND F.Objekt=@Objekt";
        private const string KO_PARTEI3 = "SELECT MIN(ParteiId) FROM VW_Leistung F WHERE F.KBID=@Id AND F.Objekt=@Objekt";
        private const string KO_FEUER1 = "SELECT F.ID FROM VW_Leistung L JOIN Feuerstaette F ON L.Objekt=F.Objekt AND L.Feuerstaette=F.Bezeichnung WHERE L.KBID=@Id AND L.Objekt=@Objekt";
        private const string KO_FEUER2 = "SELECT MIN(F.ID) FROM Rauchfang R JOIN Feuerstaette F ON R.Objekt=F.Objekt AND F.Rauchfang=R.Bezeichnung WHERE R.ID=@Id AND R.Objekt=@Objekt";
        private const string KO_FEUER3 = "SELECT F.ID FROM Aufgaben A JOIN Feuerstaette F ON A.Objekt=F.Objekt AND A.ReferenzID=F.ID WHERE A.ID=@Id AND A.Objekt=@Objekt";
        private const string KO_OBJEKT = "SELECT O.ID FROM Objekt O WHERE O.Nummer=@Objekt";
        public Dictionary<string, string> Preferred { get; set; } = new Dictionary<string, string>();
        private readonly DbController ctrl;
        private int? feuerstaetteId;
        private int? id;
        private readonly IRecObjekt master;
        private int? objektId;
        private int? parteiId;
        private int? rauchfangId;
        private int? referenzId;

        public BefundParams(DbController ctrl) {
            this.ctrl = ctrl;
        }

        public BefundParams(DbController ctrl, IRecObjekt masterRec) {
            this.ctrl = ctrl;
            this.master = masterRec;
            InitializeFromRecord(masterRec);
        }

        /// <summary>
        /// Wraps Objekt in single quotes and doubles any embedded quote, so O'Brien becomes
        /// 'O''Brien'. A null Objekt gives ''.
        /// </summary>
        private string GetObjNr => "'" + Objekt?.Replace("'", "''") + "'";

        /// <summary>
        /// Without a master record there is nothing to reload, so the result is true.
        /// </summary>
        public bool Refresh(IDataTransaction trans) {
            return master == null || master.Refresh(trans);
        }

        public int? ParteiId {
            get {
                // A null result is not cached, so every read repeats the query until a value is
                // found or set.
                return parteiId ??= LoadParteiId();
            }
            set {
                parteiId = value;
            }
        }
        public int? RauchfangId {
            get {
                return rauchfangId ??= LoadRauchfang();
            }
            set {
                rauchfangId = value;
            }
        }
        public int? FeuerstaetteId {
            get {
                return feuerstaetteId ??= LoadFeuerstaette();
            }
            set {
                feuerstaetteId = value;
            }
        }

        public int? ObjektId {
            get {
                return objektId ??= LoadObjektId();
            }
            set {
                objektId = value;
            }
        }

        public int? Id {
            get {
                return id ??= LoadId();
            }
            set {
                id = value;
            }
        }

        public int? AufgabenId { get; set; }
        public int? TerminId { get; set; }
        public int? ErledigtId { get; set; }
        public int? MessungId { get; set; }
        public int? KbId { get; set; }
        public List<string> Befundtables { get; set; }

        /// <summary>
        /// Fills only keys that are still unset, and only when both instances have the same
        /// non-empty Objekt. It writes the parteiId field directly, so this instance runs no Partei
        /// query, although reading oldMasterRec.ParteiId may run one on the other instance.
        /// </summary>
        public void Merge(IBefundParams oldMasterRec) {
            if (oldMasterRec == null) {
                return;
            }
            if (string.IsNullOrEmpty(Objekt) || !Objekt.Equals(oldMasterRec.Objekt)) {
                return;
            }
            if (!AufgabenId.HasValue) {
                AufgabenId = oldMasterRec.AufgabenId;
            }
            if (!TerminId.HasValue) {
                TerminId = oldMasterRec.TerminId;
            }
            if (!ErledigtId.HasValue) {
                ErledigtId = oldMasterRec.ErledigtId;
            }
            if (!MessungId.HasValue) {
                MessungId = oldMasterRec.MessungId;
            }
            if (!KbId.HasValue) {
                KbId = oldMasterRec.KbId;
            }
            if (!parteiId.HasValue) {
                parteiId = oldMasterRec.ParteiId;
            }
        }

        public string Objekt { get; set; }
        public string FormularFilter { get; set; }

        public void CopyFromPrevious(IBefundParams previous) {
            if (previous == null) {
                return;
            }

            // Each HasValue check reads the lazy property, so a database lookup is tried first and
            // the value from previous is used only if that lookup returns null.
            if (this.Objekt == null) this.Objekt = previous.Objekt;
            if (!this.ObjektId.HasValue) this.ObjektId = previous.ObjektId;
            if (!this.Id.HasValue) this.Id = previous.Id;
            if (!this.ParteiId.HasValue) this.ParteiId = previous.ParteiId;
            if (!this.RauchfangId.HasValue) this.RauchfangId = previous.RauchfangId;
            if (!this.FeuerstaetteId.HasValue) this.FeuerstaetteId = previous.FeuerstaetteId;
            if (!this.AufgabenId.HasValue) this.AufgabenId = previous.AufgabenId;
            if (!this.TerminId.HasValue) this.TerminId = previous.TerminId;
            if (!this.ErledigtId.HasValue) this.ErledigtId = previous.ErledigtId;
            if (!this.MessungId.HasValue) this.MessungId = previous.MessungId;
            if (!this.KbId.HasValue) this.KbId = previous.KbId;
        }

        /// <summary>
        /// Guards LoadId against re-entry. LoadRauchfang and LoadFeuerstaette can fall back to Id,
        /// and LoadId can ask for those same properties again.
        /// </summary>
        private bool isIdLoading = false;

        private void InitializeFromRecord(IRecObjekt masterRec) {
            if (masterRec == null) {
                return;
            }
            // Setting Id here stops a later read of Id from calling LoadId.
            Objekt = masterRec.Objekt;
            Id = masterRec.Id;
            // A RecObj already carries every key, so the method returns before the interface
            // checks below.
            if (masterRec is PDF.Parser.Parser.RecObj recObj) {
                TerminId = recObj.TerminId;
                ErledigtId = recObj.ErledigtId;
                KbId = recObj.KbId;
                ParteiId = recObj.ParteiId;
                AufgabenId = recObj.AufgabenId;
                RauchfangId = recObj.RauchfangId;
                FeuerstaetteId = recObj.FeuerstaetteId;

                return;
            }
            // These checks are not exclusive. A record matching several interfaces gets each
            // assignment in turn, so later ones win: an IAufgaben record overwrites the AufgabenId
            // set by IRecTermin.
            if (masterRec is IHasPartei ip) {
                this.parteiId = ip.Parteiid;
            }
            if (masterRec is ILeistung il) {
                this.KbId = il.Id;
            }
            if (masterRec is IRecTermin it) {
                this.TerminId = it.Id;
                this.AufgabenId = it.Aufgabenid;
                this.ErledigtId = it.Erledigtid;
                // referenzId is set only here. LoadRauchfang and LoadFeuerstaette use it as their
                // fallback.
                this.referenzId = it.Referenzid;
            }
            if (masterRec is IRecTerminErledigt ite) {
                this.AufgabenId = ite.Aufgabenid;
                this.ErledigtId = ite.Id;
            }
            if (masterRec is ETerminerledigt ie) {
                this.AufgabenId = ie.Aufgabenid;
                this.ErledigtId = ie.Id;
            }
            if (masterRec is IRauchfang ir) {
                this.rauchfangId = ir.Id;
            }
            if (masterRec is IFeuerstaette ix) {
                this.feuerstaetteId = ix.Id;
            }
            if (masterRec is IPartei ipa) {
                this.ParteiId = ipa.Id;
            }
            if (masterRec is IAufgaben ia) {
                this.AufgabenId = ia.Id;
            }
        }

        /// <summary>
        /// Reads the feuerstaetteId and rauchfangId fields rather than the properties, so it never
        /// starts the other loaders. The order of preference is Feuerstaette, then Leistung, then
        /// Rauchfang. With none of these known, result stays null.
        /// </summary>
        private int? LoadParteiId() {
            object result;
            try {
                result = null;
                if (feuerstaetteId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_PARTEI1.
                        Replace("@Id", feuerstaetteId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else if (KbId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_PARTEI3.
                        Replace("@Id", KbId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else if (rauchfangId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_PARTEI2.
                        Replace("@Id", rauchfangId.ToString()).
                        Replace("@Objekt", GetObjNr));
                }
                // If the scalar is DBNull, Convert.ToInt32 throws, and the catch below turns this
                // into null.
                return result == null ? null : Convert.ToInt32(result);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Prefers Feuerstaette, then Leistung, then Aufgabe. With none of them known, it returns
        /// referenzId, or failing that Id. Example: with the last table being Rauchfang and no
        /// other key known, reading Id calls LoadId, which reads RauchfangId again. That inner
        /// LoadId sees isIdLoading and returns null, so the whole chain ends in null.
        /// </summary>
        private int? LoadRauchfang() {
            object result;
            try {
                if (feuerstaetteId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_FANG1.
                        Replace("@Id", feuerstaetteId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else if (KbId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_FANG2.
                        Replace("@Id", KbId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else if (AufgabenId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_FANG3.
                        Replace("@Id", AufgabenId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else {
                    return referenzId ?? Id;
                }
                return result == null ? null : Convert.ToInt32(result);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as LoadRauchfang, but the Leistung key is checked first, then the
        /// rauchfangId field, then the Aufgabe. Through KO_FEUER2 a Rauchfang with several
        /// Feuerstaetten yields the lowest ID.
        /// </summary>
        private int? LoadFeuerstaette() {
            try {
                object result;
                if (KbId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_FEUER1.
                        Replace("@Id", KbId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else if (rauchfangId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_FEUER2.
                        Replace("@Id", rauchfangId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else if (AufgabenId.HasValue) {
                    result = ctrl.DbConnection.ExecuteScalar(
                        KO_FEUER3.
                        Replace("@Id", AufgabenId.ToString()).
                        Replace("@Objekt", GetObjNr));
                } else {
                    return referenzId ?? Id;
                }
                return result == null ? null : Convert.ToInt32(result);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// The as int? cast only accepts a boxed int. Any other result type, or an exception,
        /// leaves the method returning null.
        /// </summary>
        private int? LoadObjektId() {
            try {
                if (Objekt != null)
                    return ctrl.DbConnection.ExecuteScalar(KO_OBJEKT.Replace("@Objekt", GetObjNr)) as int?;
            } catch {
            }
            return null;
        }

        /// <summary>
        /// Returns null at once if a load is already in progress higher in the call chain.
        /// </summary>
        private int? LoadId() {
            if (isIdLoading) {
                return null;
            }

            this.isIdLoading = true;
            try {
                if (Befundtables == null)
                    return null;

                // Only the last entry of Befundtables decides which key serves as Id. Example: for
                // a list ending in "Termin", Id is TerminId. An unknown name gives null.
                switch (Befundtables[Befundtables.Count - 1]) {
                    case "Partei":
                        return ParteiId;
                    case "Leistung":
                        return KbId;
                    case "Rauchfang":
                        return RauchfangId;
                    case "Feuerstaette":
                        return FeuerstaetteId;
                    case "Termin":
                        return TerminId;
                    case "Terminerledigt":
                        return ErledigtId;
                    case "Emission":
                        return MessungId;
                    case "Objekt":
                        return ObjektId;
                    default:
                        break;
                }

            } finally {
                // Resetting the flag in finally clears it on every return path, so a later read of
                // Id can load again.
                isIdLoading = false;
            }

            return null;
        }
    }
}
