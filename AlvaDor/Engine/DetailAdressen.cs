/*
 * Resolves a person record's postal code, place and street to place and address rows before the
 * record is posted, reusing a matching row or inserting a new one. Places are read once into the
 * Orte cache and grown by inserts, while streets are reloaded per postal code into Strassen. The
 * lookup helpers read the same two lists, so they share state with the posting path.
 */
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace AlvaDor.Engine
{

    public abstract class DataDetailAdressen : DataDetailTable
    {
        private readonly TableCollection tableDefinition;
        private RecordList<RecordOrt> orte;
        private RecordList<RecordAdresse> strassen;
        
        public DataDetailAdressen(DbController contr)
            : base(contr)
        {
            this.tableDefinition = new JALVORO.Engine.TablesPerson((int)DevInfo.DbLoader.DbVersion);
        }
        /// <summary>
        /// If the address step fails, false is returned and the base post is skipped, so the person
        /// row is not written.
        /// </summary>
        protected override bool InternalPostRecord(IDataTransaction trans, IRecBase record)
        {
            if (!InternalPostAdress(trans, record))
                return false;

            return base.InternalPostRecord(trans, record);
        }
        /// <summary>
        /// Returns false as soon as inserting a place or address fails, and true when none of Plz,
        /// Ort or Strasse changed. Once one of those has changed, the record must be an IRecPerson
        /// or the casts throw.
        /// </summary>
        protected bool InternalPostAdress(IDataTransaction trans, IRecBase record)
        {
            if (record.ChangedRecords.Contains("Plz") || record.ChangedRecords.Contains("Ort"))
            {
                // Compares both fields with exact Equals, so a cached place with the same Plz and
                // Ort supplies its Id and nothing is inserted.
                var querryOrtId = Orte.Where(rec => rec.Plz.Equals(((IRecPerson)record).Plz) && rec.Ort.Equals(((IRecPerson)record).Ort));
                // The query is materialised once so that Any and First do not each re-run the
                // filter.
                RecordOrt[] ortId = querryOrtId as RecordOrt[] ?? querryOrtId.ToArray();

                if (ortId.Any())
                    ((IRecPerson)record).OrtId = ortId.First().Id;
                else
                {
                    var ortRecord = new RecordOrt
                    {
                        Table = tableDefinition.GetTableDescription("ORT"),
                        Id = GetNextId(trans),
                        Plz = ((IRecPerson)record).Plz,
                        Ort = ((IRecPerson)record).Ort
                    };
                    if (trans.PostUpdates(ortRecord.Table, ortRecord))
                    {
                        ((IRecPerson)record).OrtId = ortRecord.Id;
                        // Caching the new row lets later records with the same Plz and Ort reuse
                        // it instead of inserting it again.
                        Orte.Add(ortRecord);
                    }
                    else
                        return false;
                }
            }
            // This block runs after the place block, so when the place has also changed, the new
            // OrtId is the one matched here.
            if (record.ChangedRecords.Contains("Strasse"))
            {
                LoadStrassen(((IRecPerson)record).Plz); // Es kann aber auch sein das sie geladen sind. Neu laden ist sicher.
                var querryAdressenId = Strassen.Where(rec => rec.Strasse.Equals(((IRecPerson)record).Strasse) && rec.Ort.Equals(((IRecPerson)record).OrtId));
                IList<RecordAdresse> adressenId = querryAdressenId as IList<RecordAdresse>;
                if (!(querryAdressenId is IList<RecordAdresse>))
                    adressenId = querryAdressenId.ToList();

                if (adressenId.Any())
                    ((IRecPerson)record).Adresse = adressenId.First().Id;
                else
                {
                    // The new row is not added to Strassen, since the next lookup reloads that
                    // list anyway.
                    var addressRecord = new RecordAdresse
                    {
                        Table = tableDefinition.GetTableDescription("ADRESSE"),
                        Id = GetNextId(trans),
                        Strasse = ((IRecPerson)record).Strasse,
                        Ort = ((IRecPerson)record).OrtId
                    };
                    if (trans.PostUpdates(addressRecord.Table, addressRecord))
                        ((IRecPerson)record).Adresse = addressRecord.Id;
                    else
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Read from the ORT table on first access and never reloaded afterwards.
        /// </summary>
        public RecordList<RecordOrt> Orte
        {
            get
            {
                if (orte == null)
                {
                    var td = tableDefinition.GetTableDescription("ORT");
                    orte = new RecordList<RecordOrt>();

                    DbConn.QuickFill<RecordOrt>(td, orte);
                }
                return orte;
            }
        }
        private void LoadStrassen(string plz)
        {
            if (Strassen == null)
            { 
                strassen = new RecordList<RecordAdresse>(); 
            }
            Strassen.Clear();
            var td = tableDefinition.GetTableDescription("ADRESSE");
            td.GetParameterByName("@Plz").Value = plz;
            DbConn.QuickFill<RecordAdresse>(td, Strassen);
        }
        public RecordList<RecordAdresse> Strassen { get { return strassen; }}
        /// <summary>
        /// Holds one entry per cached place, so a postal code shared by several places appears more
        /// than once.
        /// </summary>
        public IList<string> PlzList
        {
            get
            {
                var query = Orte.Select(rec => rec.Plz);
                return query.ToList();
            }
        }
        public IList<string> OrtList
        {
            get
            {
                var query = Orte.Select(rec => rec.Ort);
                return query.ToList();
            }
        }
        public IList<string> OrteZurPlz(string plz)
        {
            var query = Orte.Where(rec => rec.Plz.Equals(plz)).Select(rec => rec.Ort);
            return query.ToList();
        }
        public IList<string> PlzZumOrt(string ort)
        {
            var query = Orte.Where(rec => rec.Ort.Equals(ort)).Select(rec => rec.Plz);
            return query.ToList();
        }
        /// <summary>
        /// Takes a postal code rather than a place, and replaces the contents of Strassen as a side
        /// effect.
        /// </summary>
        public IList<string> StrassenZumOrt(string plz)
        {
            LoadStrassen(plz);
            var query = Strassen.Select(rec => rec.Strasse);
            return query.ToList();
        }
    }
}
