/*
 * Holds one object record with number, name, street, house number, postal code, place, address,
 * coordinates and a boolean flag. Each property setter hands the property name, the current field
 * value and the new value to the inherited SetPropValue and stores what it returns. LoadProperty
 * fills the same fields straight from an IDataReader column without calling SetPropValue. Column
 * names it does not handle are passed on to the base class.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace SCRecords.EntityEnhanced
{
    public class SCObjekt : RecordId
    {
        private string nummer;
        private string titelname;
        private string strasse;
        private int? hnr;
        private string plz;
        private string ort;
        private string adresse;
        private double? latitude;
        private double? longitude;
        private bool insketchchim;
        public SCObjekt()
        {
           
        }
        public bool Insketchchim
        {
            get
            {
                return insketchchim;
            }
            set
            {
                // Every setter in this class follows this pattern: the first argument is the
                // property's own name spelled exactly as declared, and the field takes the value
                // that SetPropValue returns rather than the raw incoming value.
                insketchchim=SetPropValue("Insketchchim",insketchchim, value);
            }
        }
        public string Nummer
        {
            get
            {
                return nummer;
            }
            set
            {
                nummer = SetPropValue("Nummer",nummer, value);
            }
        }
        public string Titelname
        {
            get
            {
                return titelname;
            }
            set
            {
                titelname = SetPropValue("Titelname",titelname, value);
            }
        }
        public string Plz
        {
            get
            {
                return plz;
            }
            set
            {
                plz = SetPropValue("Plz",plz, value);
            }
        }
        public int? Hnr
        {
            get
            {
                return hnr;
            }
            set
            {
                hnr = SetPropValue("Hnr",hnr, value);
            }
        }
        public string Adresse
        {
            get
            {
                return adresse;
            }
            set
            {
                adresse = SetPropValue("Adresse",adresse, value);
            }
        }
        public double? Latitude
        {
            get
            {
                return latitude;
            }
            set
            {
                latitude = SetPropValue("Latitude",latitude, value);
            }
        }
        public double? Longitude
        {
            get
            {
                return longitude;
            }
            set
            {
                longitude = SetPropValue("Longitude",longitude, value);
            }
        }
        public string Strasse
        {
            get
            {
                return strasse;
            }
            set
            {
                strasse = SetPropValue("Strasse",strasse, value);
            }
        }
        public string Ort
        {
            get
            {
                return ort;
            }
            set
            {
                ort = SetPropValue("Ort",ort, value);
            }
        }

        /// <summary>
        /// Gets one column at a time. The name returned by CheckPrefix is compared against
        /// upper-case column names, so a column must arrive as, for example, "PLZ" and not "Plz" to
        /// match. On a match the field is written directly and true is returned. Anything else goes
        /// to the base implementation.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            var name = CheckPrefix(propName);
            switch (name)
            {
                case ("NUMMER"):
                    nummer = reader.ReadStringValue(index);
                    return true;
                case ("TITELNAME"):
                    titelname = reader.ReadStringValue(index);
                    return true;
                case ("HNR"):
                    // The house number is read as a 16-bit integer and widened to int, so the
                    // column is expected to hold a short value; a database null gives null instead
                    // of 0.
                    hnr = reader.IsDBNull(index) ? null : reader.GetInt16(index);
                    return true;
                case ("ADRESSE"):
                    adresse = reader.ReadStringValue(index);
                    return true;
                case ("LATITUDE"):
                    latitude = reader.ReadDoubleValue(index);
                    return true;
                case ("LONGITUDE"):
                    longitude = reader.ReadDoubleValue(index);
                    return true;
                case ("PLZ"):
                    plz = reader.ReadStringValue(index);
                    return true;
                case ("STRASSE"):
                    strasse = reader.ReadStringValue(index);
                    return true;
                case ("ORT"):
                    ort = reader.ReadStringValue(index);
                    return true;
                case ("INSKETCHCHIM"):
                    insketchchim = reader.ReadBoolValue(index);
                    return true;
                default:
                    // The original propName is passed on here, not the result of CheckPrefix, so
                    // the base class does its own name handling.
                    return base.LoadProperty(reader, propName, index);
            }
        }
    }
}
