/*
 * Holds the database identifiers that tie a document to its related records. The identifiers can
 * be read from the document's info properties, each through ParseLeadingInt. Merge fills selected
 * missing identifiers from an older record. GetKey exposes Id and GetName exposes Objekt.
 */
using System.Collections.Generic;
using PDF.Parser.Interfaces;
using LorleVel;
using MeldaVex.DBConnection;

namespace PDF.Parser.Parser {
    /// <summary>
    /// Datensatzklasse für ein allgemeines Objekt
    /// </summary>
    public class RecObj : RecordBase, IBefundParams, IRecObjekt {
        /// <inheritdoc />
        public RecObj() {
        }

        /// <inheritdoc />
        public RecObj(IDocument doc) {
            // The document must not be null, as LoadFromDoc calls GetProperty on it directly.
            LoadFromDoc(doc);
        }

        /// <inheritdoc />
        public int? Id { get; set; }

        /// <summary>
        /// Partei-ID
        /// </summary>
        public int? ParteiId { get; set; }

        /// <inheritdoc />
        public int? RauchfangId { get; set; }

        /// <inheritdoc />
        public int? FeuerstaetteId { get; set; }

        /// <inheritdoc />
        public int? ObjektId { get; set; }

        /// <inheritdoc />
        public int? AufgabenId { get; set; }

        /// <inheritdoc />
        public int? TerminId { get; set; }

        public int? ErledigtId { get; set; }

        /// <summary>
        /// Das Feld Objekt in der Datenbank
        /// </summary>
        public string Objekt { get; set; }

        /// <inheritdoc />
        public int? MessungId { get; set; }

        /// <inheritdoc />
        public int? KbId { get; set; }

        public string FormularFilter { get; set; }

        public List<string> Befundtables { get; set; }

        /// <summary>
        /// Always null.
        /// </summary>
        public Dictionary<string, string> Preferred => null;

        /// <inheritdoc />
        public void Merge(IBefundParams oldMasterRec) {
            // A null old record leaves everything as is. Only AufgabenId, TerminId, ErledigtId,
            // MessungId, KbId and ParteiId are merged, each only when currently null. For example,
            // a null TerminId takes the old 7, while a TerminId of 3 stays 3. Id, RauchfangId,
            // FeuerstaetteId, ObjektId and Objekt are never merged.
            if (oldMasterRec == null)
                return;
            if (!AufgabenId.HasValue)
                AufgabenId = oldMasterRec.AufgabenId;
            if (!TerminId.HasValue)
                TerminId = oldMasterRec.TerminId;
            if (!ErledigtId.HasValue)
                ErledigtId = oldMasterRec.ErledigtId;
            if (!MessungId.HasValue)
                MessungId = oldMasterRec.MessungId;
            if (!KbId.HasValue)
                KbId = oldMasterRec.KbId;
            if (!ParteiId.HasValue)
                ParteiId = oldMasterRec.ParteiId;
        }

        /// <summary>
        /// Has no setter and no initializer, so it stays null.
        /// </summary>
        public string Anzeige { get; }

        /// <summary>
        /// Returns Id boxed, which is null when it is unset.
        /// </summary>
        public object GetKey() {
            return Id;
        }

        public object GetName() {
            return Objekt;
        }

        /// <summary>
        /// Overwrites every identifier and Objekt. A missing property yields null for those lines
        /// that use ?. up to the call.
        /// </summary>
        private void LoadFromDoc(IDocument doc) {
            Id = doc.GetProperty("/ID")?.Value.ParseLeadingInt();
            ParteiId = doc.GetProperty("/PARTEIID")?.Value.ParseLeadingInt();
            RauchfangId = doc.GetProperty("/RAUCHFANGID")?.Value.ParseLeadingInt();
            FeuerstaetteId = doc.GetProperty("/FEUERSTAETTEID")?.Value.ParseLeadingInt();
            ObjektId = doc.GetProperty("/OBJEKTID")?.Value.ParseLeadingInt();
            // Unlike the other lines, AufgabenId and TerminId call ParseLeadingInt even when the
            // property is missing, passing null instead of skipping the call.
            AufgabenId = (doc.GetProperty("/AUFGABENID")?.Value).ParseLeadingInt();
            TerminId = (doc.GetProperty("/TERMINID")?.Value).ParseLeadingInt();

            ErledigtId = doc.GetProperty("/ERLEDIGTID")?.Value.ParseLeadingInt();

            MessungId = doc.GetProperty("/MESSUNGID")?.Value.ParseLeadingInt();
            KbId = doc.GetProperty("/KBID")?.Value.ParseLeadingInt();
            // Stored as the raw property string without parsing.
            Objekt = doc.GetProperty("/OBJEKT")?.Value;
        }
    }
}
