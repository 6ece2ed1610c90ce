/*
 * Record of a completed appointment with a date, a type code, a designation and an object key,
 * loaded through LoadProperty and changed through SetPropValue-backed properties. The nullable
 * date and type columns are checked with IsDBNull before they are read. Anzeige combines date and
 * designation into one display line.
 */
using System;
using MeldaVex.DBConnection;
using System.Data;
using LorleVel;


namespace PDF.Records.EntityEnhanced
{

    [RecordReference(DatabaseGuid = "DB182367-7279-460C-AFCC-329DD081E049")]
    public class DGTerminErledigt : RecordId, IRecObjekt
    {
        #region internal members

        string bezeichnung;
        DateTime? datum;
        string objekt;
        short? termintyp;

        #endregion

        #region properties

        /// <summary>
        /// Exposed as Date, but the name passed to SetPropValue is "Datum", the same spelling as
        /// the DATUM column that LoadProperty reads.
        /// </summary>
        public DateTime? Date
        {
            get
            {
                return datum;
            }
            set
            {
                datum =  SetPropValue("Datum", datum, value);
                
            }
        }

        public short ? Termintyp
        {
            get
            {
                return termintyp;
            }
            set
            {
                termintyp =  SetPropValue("Termintyp", termintyp, value);

            }
        }

        public string Bezeichnung
        {
            get
            {
                return bezeichnung;
            }
            set
            {
                bezeichnung = SetPropValue("Bezeichnung", bezeichnung, value);
                
            }
        }
       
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
        /// A null Date gives an empty string and is skipped; otherwise it is formatted by
        /// DateTime.ToString under the current culture. Bezeichnung is checked with IsNullOrEmpty,
        /// so a value of only spaces is still appended after " | ".
        /// </summary>
        public string Anzeige
        {
            get
            {
                string str = "";

                if (!string.IsNullOrEmpty(this.Date.ToString()))
                {
                    str = str + this.Date.ToString();
                }
                if (!string.IsNullOrEmpty(this.Bezeichnung))
                {
                    str = str + " | " + this.Bezeichnung;
                }
                return str;
            }
        }

        #endregion

        #region implementation of RecordId

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
   
            switch(CheckPrefix(propName))
            {
                case "OBJEKT":
                    objekt = reader.ReadStringValue(index);
                    return true;
                case "DATUM":
                    // A NULL column becomes a null Date; otherwise GetDateTime reads it.
                    datum = (reader.IsDBNull(index)) ? null : reader.GetDateTime(index);
                    return true;
                case "BEZEICHNUNG":
                    bezeichnung = reader.ReadStringValue(index);
                    return true;
                case "TERMINTYP":
                    // GetInt16 reads the type code as a short; a NULL column yields null.
                    termintyp = (reader.IsDBNull(index)) ? null : reader.GetInt16(index);
                    return true;

            }

            return base.LoadProperty(reader, propName, index);
        }

        #endregion
    }
}
