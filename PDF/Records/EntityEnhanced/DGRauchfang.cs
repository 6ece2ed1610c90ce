/*
 * Record with a designation, a type designation and an object key. LoadProperty fills it from a
 * reader, and its properties pass each new value through SetPropValue. Anzeige shows the
 * designation and the type designation as one line.
 */
using MeldaVex.DBConnection;
using System.Data;
using LorleVel;


namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "B6910433-FA72-4857-9AED-EDD8B85B5FFD")]
    public class DGRauchfang : RecordId, IRauchfang, IRecObjekt
    {
        #region internal members

        /// <summary>
        /// Backing fields; LoadProperty assigns them without calling SetPropValue.
        /// </summary>
        string bezeichnung;
        string objekt;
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
                bezeichnung = SetPropValue("Bezeichnung", bezeichnung, value);
                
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
        /// Bezeichnung "R1" and Typbezeichnung "S" give "R1 | S". With a blank Bezeichnung the
        /// result starts with the separator, " | S", and with both blank it is empty.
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
                if (!string.IsNullOrWhiteSpace(this.Typbezeichnung))
                {
                    str = str + " | " + this.Typbezeichnung;
                }
                return str;
            }
        }

        #endregion

        #region implementation of RecordId

        /// <summary>
        /// OBJEKT, BEZEICHNUNG and TYPBEZEICHNUNG go straight into the fields and return true; any
        /// other name is passed unchanged to the base class, which decides the return value.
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
                case "TYPBEZEICHNUNG":
                    typbezeichnung = reader.ReadStringValue(index);
                    return true;
            }

            return base.LoadProperty(reader, propName, index);
        }

        #endregion
    }
}
