/*
 * Record with a designation, a tariff, a Kehrung code and an object key, loaded column by column
 * through LoadProperty and edited through SetPropValue-backed properties. While loading, the
 * Kehrung text has three letters replaced before it is stored. Anzeige joins the non-blank
 * designation, Kehrung and tariff into one pipe-separated display line.
 */
using System;
using MeldaVex.DBConnection;
using System.Data;
using LorleVel;

namespace PDF.Records.EntityEnhanced
{

    [RecordReference(DatabaseGuid = "883D09DC-DDC1-4640-ABCF-421FBB82E304")]
    public class DGLeistung : RecordId, ILeistung, IRecObjekt
    {
        #region internal members

        string bezeichnung;
        /// <summary>
        /// Holds the converted code when the value came from the reader; a value assigned through
        /// the Kehrung setter is stored unchanged.
        /// </summary>
        string kehrung;
        string objekt;
        string tarif;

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
                bezeichnung = SetPropValue("Bezeichnung", bezeichnung, value);
                
            }
        }

        public string Tarif
        {
            get
            {
                return tarif;
            }
            set
            {
                tarif = SetPropValue("Tarif", tarif, value);

            }
        }

        public string Kehrung
        {
            get
            {
                return kehrung;
            }
            set
            {
                kehrung = SetPropValue("Kehrung", kehrung, value);
                
            }
        }

        #endregion
    
        #region implementation of RecordId

        /// <summary>
        /// Returns true for the four columns handled here and otherwise defers to the base class's
        /// LoadProperty.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
       
            switch(CheckPrefix(propName))
            {
                case "OBJEKT":
                    objekt = reader.ReadStringValue(index);
                    return true;
                case "BEZEICHNUNG":
                    bezeichnung = reader.ReadStringValue(index);
                    return true;
                case "TARIF":
                    tarif = reader.ReadStringValue(index);
                    return true;
                case "KEHRUNG":
                    string val = reader.ReadStringValue(index);
                    //in pdf F --> -, T --> X, S --> J
                    kehrung = (val == null)?null:val.Replace('F','-').Replace('T','X').Replace('S','J'); 
                    return true;
            }

            return base.LoadProperty(reader, propName, index);
        }

        #endregion

        #region implementation of interface IObjekt

        public string Objekt
        {
            get { return objekt; }
            set
            {
                objekt = SetPropValue("Objekt", objekt, value);

            }
        }

        #endregion

        #region ISelectable implementation


        /// <summary>
        /// Blank parts are skipped but the separator is still added: a blank Bezeichnung with
        /// Kehrung "X" and Tarif "A" yields " | X | A".
        /// </summary>
        public string Anzeige
        {
            get
            {
                string str = "";

                if (!string.IsNullOrWhiteSpace(this.Bezeichnung))
                {
                    str = str + this.Bezeichnung;
                }
                if (!string.IsNullOrWhiteSpace(this.Kehrung))
                {
                    str = str + " | " + this.Kehrung;
                }
                if (!string.IsNullOrWhiteSpace(this.Tarif))
                {
                    str = str + " | " + this.Tarif;
                }
                return str;
            }
        }
        #endregion
    }
}
