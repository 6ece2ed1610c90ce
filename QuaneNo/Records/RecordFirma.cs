/*
 * Extends RecPerson with company registration, tax, access and free-text fields. Every property
 * setter here assigns its field directly, except Eiblfdnr, which stores the result of
 * SetPropValue. LoadProperty maps reader column names onto the fields, returns true for each
 * column it handles, and returns the base class's answer for all others.
 */
using System.Data;
using LorleVel;

namespace QuaneNo.Records
{
   /// <summary>
   /// Wrapper-Klasse für Businesslayer, trennt den Datenlayer von der Geschäftslogik
    /// </summary>
   public class RecordFirma : RecPerson
    {
        /// <summary>
        /// Stored as a short, not text, and loaded with GetInt16.
        /// </summary>
        short bezeichnung;
        /// <summary>
        /// These text fields are filled only by LoadProperty or the plain setters below.
        /// </summary>
        string creditorId;
        string betriebnr;
        string hdbuser;
        string hdbpasswort;
        string eibLieferid;
        string eibuser;
        string eibpasswort;
        string firmenbuchnr;
        string uidnr;
        string steuernr;

        /// <summary>
        /// Loaded as 0 when the column is DBNull.
        /// </summary>
        int eiblfdnr;

        private string frei1;
        private string frei2;
        private string frei3;
        private string frei4;
        private string frei5;

        /// <summary>
        /// Plain setters such as this one assign without calling SetPropValue, so such assignments
        /// are not passed through it.
        /// </summary>
        public short Bezeichnung
        {
            get { return bezeichnung; }
            set { bezeichnung = value; }
        }


        public string CreditorId
        {
            get { return creditorId; }
            set { creditorId = value; }
        }

        public string Betriebnr
        {
            get { return betriebnr; }
            set { betriebnr = value; }
        }

        public string Hdbuser
        {
            get { return hdbuser; }
            set { hdbuser = value; }
        }

        /// <summary>
        /// Held as plain text and returned unchanged by the getter.
        /// </summary>
        public string Hdbpasswort
        {
            get { return hdbpasswort; }
            set { hdbpasswort = value; }
        }

        public string EibLieferid
        {
            get { return eibLieferid; }
            set { eibLieferid = value; }
        }

        public string Eibuser
        {
            get { return eibuser; }
            set { eibuser = value; }
        }

        public string Eibpasswort
        {
            get { return eibpasswort; }
            set { eibpasswort = value; }
        }

        public string Firmenbuchnr
        {
            get { return firmenbuchnr; }
            set { firmenbuchnr = value; }
        }

        public string Uidnr
        {
            get { return uidnr; }
            set { uidnr = value; }
        }

        public string Steuernr
        {
            get { return steuernr; }
            set { steuernr = value; }
        }

        public int Eiblfdnr
        {
            get { return eiblfdnr; }
            // SetPropValue receives the property name, old value and new value, and its return
            // value is what gets stored.
            set { eiblfdnr = SetPropValue("Eiblfdnr", eiblfdnr, value, true); }
        }

        public string Frei1
        {
            get { return frei1; }
            set { frei1 = value; }
        }

        public string Frei2
        {
            get { return frei2; }
            set { frei2 = value; }
        }

        public string Frei3
        {
            get { return frei3; }
            set { frei3 = value; }
        }

        public string Frei4
        {
            get { return frei4; }
            set { frei4 = value; }
        }

        public string Frei5
        {
            get { return frei5; }
            set { frei5 = value; }
        }



        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch( propName )
            {
            case "BEZEICHNUNG":
                // Unlike EIBLFDNR there is no DBNull check here, so the column must hold a value
                // GetInt16 can return.
                bezeichnung = reader.GetInt16(index);
                break;

            case "UIDNR":
                // Each text column is read through ReadStringValue with "" as the second argument.
                uidnr = reader.ReadStringValue(index, "");
                break;
            
            case "FIRMENBUCHNR":
                firmenbuchnr = reader.ReadStringValue(index, "");
                break;

            case "CREDITORID":
                creditorId = reader.ReadStringValue(index, "");
                break;

            case "BETRIEBNR":
                betriebnr = reader.ReadStringValue(index, "");
                break;

            case "HDBUSER":
                hdbuser = reader.ReadStringValue(index, "");
                break;

            case "HDBPASSWORT":
                hdbpasswort = reader.ReadStringValue(index, "");
                break;

            case "EIBLIEFERID":
                eibLieferid = reader.ReadStringValue(index, "");
                break;

            case "EIBUSER":
                eibuser = reader.ReadStringValue(index, "");
                break;

            case "EIBPASSWORT":
                eibpasswort = reader.ReadStringValue(index, "");
                break;

            case "STEUERNR":
                steuernr = reader.ReadStringValue(index, "");
                break;

            case "EIBLFDNR":
                // DBNull and a stored 0 both end up as 0 after loading.
                eiblfdnr = reader.IsDBNull(index) ? 0 : reader.GetInt32(index);
                break;

            // The five free-text columns are loaded in the same way as the other text columns.
            case "FREI1":
                frei1 = reader.ReadStringValue(index, "");
                break;
            case "FREI2":
                frei2 = reader.ReadStringValue(index, "");
                break;
            case "FREI3":
                frei3 = reader.ReadStringValue(index, "");
                break;
            case "FREI4":
                frei4 = reader.ReadStringValue(index, "");
                break;
            case "FREI5":
                frei5 = reader.ReadStringValue(index, "");
                break;

            default:
                // Unknown columns return whatever the base class reports; handled columns fall
                // through to the true below.
                return base.LoadProperty(reader, propName, index);
                
            }

            return true;
        }
    }

}
