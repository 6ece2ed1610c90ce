/*
 * Record with string fields, a nullable float maximum output and a nullable party id. The base
 * class fills it column by column through LoadProperty when it reads a data row, and every
 * property setter routes changes through SetPropValue. Anzeige joins the non-blank descriptive
 * fields into one pipe-separated line for display. Objekt and Parteiid link the record to an
 * object and a party; both are loaded here but are not part of Anzeige.
 */
using MeldaVex.DBConnection;
using System.Data;
using LorleVel;

namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "83D4C894-4781-4FB8-B441-A45D0E50294F")]
    public class DGFeuerstaette : RecordId, IFeuerstaette, IRecObjekt
    {
        #region internal members

        /// <summary>
        /// Backing fields; LoadProperty writes them directly, so loading a row never goes through
        /// SetPropValue.
        /// </summary>
        string bezeichnung;
        string brennstoffart;
        string kesselhersteller;
        string kesseltyp;
        /// <summary>
        /// Null when the column held NULL or no row has been loaded yet.
        /// </summary>
        float? nennleistungmax;
        string objekt;
        int? parteiid;
        string typbezeichnung;

        #endregion

        #region properties

        public string Bezeichnung
        {
            get
            {
                return bezeichnung;
            }
            set
            {
                // The field takes whatever SetPropValue returns for the property name, the old
                // value and the new value; every setter in this class follows the same pattern.
                bezeichnung = SetPropValue("Bezeichnung", bezeichnung, value);
                
            }
        }
        public string Brennstoffart
        {
            get
            {
                return brennstoffart;
            }
            set
            {
                brennstoffart = SetPropValue("Brennstoffart", brennstoffart, value);
                
            }
        }
        public string Typbezeichnung
        {
            get
            {
                return typbezeichnung;
            }
            set
            {
                typbezeichnung = SetPropValue("Typbezeichnung", typbezeichnung, value);
                
            }
        }
        public string Kesselhersteller
        {
            get
            {
                return kesselhersteller;
            }
            set
            {
                kesselhersteller = SetPropValue("Kesselhersteller", kesselhersteller, value);
                
            }
        }
        public string Kesseltyp
        {
            get
            {
                return kesseltyp;
            }
            set
            {
                kesseltyp = SetPropValue("Kesseltyp", kesseltyp, value);
                
            }
        }
        public float? NennleistungMax
        {
            get
            {
                return nennleistungmax;
            }
            set
            {
                nennleistungmax = SetPropValue("NennleistungMax", nennleistungmax, value);
                
            }
        }

        #endregion
    
        #region implementation of RecordId

        /// <summary>
        /// Maps one reader column to a field by the name CheckPrefix returns for propName. Returns
        /// true when the column is one of the eight listed here; otherwise it returns whatever the
        /// base class's LoadProperty returns.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
   
            switch(CheckPrefix(propName))
            {
                case "OBJEKT":
                    objekt = reader.ReadStringValue(index);
                    return true;
                case "PARTEIID":
                    parteiid = reader.ReadIntValue(index);
                    return true;
                case "BEZEICHNUNG":
                    bezeichnung = reader.ReadStringValue(index);
                    return true;
                case "BRENNSTOFFART":
                    brennstoffart = reader.ReadStringValue(index);
                    return true;
                case "TYPBEZEICHNUNG":
                    typbezeichnung = reader.ReadStringValue(index);
                    return true;
                case "KESSELHERSTELLER":
                    kesselhersteller = reader.ReadStringValue(index);
                    return true;
                case "KESSELTYP":
                    kesseltyp = reader.ReadStringValue(index);
                    return true;
                case "NENNLEISTUNGMAX":
                    // IsDBNull is checked first, so a database NULL becomes a null NennleistungMax
                    // instead of reaching GetFloat.
                    nennleistungmax = (reader.IsDBNull(index)) ? null : reader.GetFloat(index);
                    return true;
            }
            return base.LoadProperty(reader, propName, index);
        }
 
        #endregion
    
        #region IPartei Member

        public int? Parteiid
        {
            get
            {
                return parteiid;
            }
            set
            {
                parteiid = SetPropValue("ParteiId", parteiid, value);
            }
        }

        #endregion

        #region IImplementation of Seite 2
        public string Objekt
        {
            get { return objekt; }
            set
            {
                objekt = SetPropValue("Objekt", objekt, value);

            }
        }

        #endregion

        #region ISelectable Member

        /// <summary>
        /// Parts are taken in the order Bezeichnung, Typbezeichnung, Kesselhersteller, Kesseltyp,
        /// NennleistungMax, and blank ones are skipped. Each part after the first slot gets a " | "
        /// prefix even when Bezeichnung was blank. So "K1", Kesseltyp "B" and 24.5 give "K1 | B |
        /// 24.5", while only Typbezeichnung "T" gives " | T".
        /// </summary>
        public string Anzeige
        {
            get
            {
                string str = "";

                if (!string.IsNullOrWhiteSpace(this.Bezeichnung))
                {
                    str = this.Bezeichnung;
                }
                if (!string.IsNullOrWhiteSpace(this.Typbezeichnung))
                {
                    str = str + " | " + this.Typbezeichnung;
                }
                if (!string.IsNullOrWhiteSpace(this.Kesselhersteller))
                {
                    str = str + " | " + this.Kesselhersteller;
                }
                if (!string.IsNullOrWhiteSpace(this.Kesseltyp))
                {
                    str = str + " | " + this.Kesseltyp;
                }
                // A null float? yields an empty string from ToString, so a missing output is
                // skipped. A present value is formatted with the current culture, so 24.5 may
                // appear as "24,5".
                if (!string.IsNullOrWhiteSpace(this.NennleistungMax.ToString()))
                {
                   
                    str = str + " | " + this.NennleistungMax.ToString();
                }
                return str;
            }
        }

        #endregion
    }
}
