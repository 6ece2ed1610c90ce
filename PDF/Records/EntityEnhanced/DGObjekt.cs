/*
 * Record for an object identified by its number, with a title name, an address and a postal code,
 * filled by LoadProperty and edited through SetPropValue-backed properties. It keeps no separate
 * object key: Objekt is read-only and returns Nummer, so the number itself is the key that
 * IRecObjekt exposes. Anzeige combines number, title name, address and postal code into one
 * display line.
 */
using MeldaVex.DBConnection;
using System.Data;
using LorleVel;


namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "F55199D2-D79E-4888-9A31-B8E1EB1DDC69")]
    public class DGObjekt : RecordId, IRecObjekt
    {
        #region internal members

        string nummer;
        string titelname;
        string adresse;

        #endregion

        #region public methods

        /// <summary>
        /// Starts with number and postal code unset until a row is loaded or a setter is called.
        /// </summary>
        public DGObjekt()
            : base()
        {
            nummer = null;
            plz = null;
        }

        #endregion

        #region properties

        public string Nummer
        {
            get
            {
                return nummer;
            }
            set
            {
                nummer= SetPropValue("Nummer", nummer, value);
                
            }
        }

        #region Added for Interface IRecObjekt
        /// <summary>
        /// Has no setter, so changing this key means setting Nummer, which goes through
        /// SetPropValue under the name "Nummer".
        /// </summary>
        public string Objekt
        {
            get { return this.Nummer; }
        }




        #endregion

        #region ISelectable Member

        /// <summary>
        /// Parts are Nummer, Titelname, Adresse and Plz in that order. For example "12", "Haus A",
        /// a blank address and "1010" give "12 | Haus A | 1010".
        /// </summary>
        public string Anzeige
        {
            get
            {
                string str = "";

                if (!string.IsNullOrWhiteSpace(this.Nummer))
                {
                    str = this.Nummer;
                }
                if (!string.IsNullOrWhiteSpace(this.Titelname))
                {
                    str = str + " | " + this.Titelname;
                }
                if (!string.IsNullOrWhiteSpace(this.Adresse))
                {
                    str = str + " | " + this.Adresse;
                }
                if (!string.IsNullOrWhiteSpace(this.Plz))
                {
                    str = str + " | " + this.Plz;
                }
                return str;
            }
        }

        #endregion

        public string Titelname
        {
            get
            {
                return this.titelname;
            }
            set
            {
                this.titelname = base.SetPropValue("Titelname", this.titelname, value);
            }
        }

        public string Adresse
        {
            get
            {
                return this.adresse;
            }
            set
            {
                this.adresse = base.SetPropValue("Adresse", this.adresse, value);
            }
        }

        /// <summary>
        /// Backing field for Plz, declared here among the properties rather than with the other
        /// fields.
        /// </summary>
        string plz;

        public string Plz
        {
            get
            {
                return this.plz;
            }
            set
            {
                this.plz = base.SetPropValue("Plz", this.plz, value);
            }
        }

        #endregion

        #region implementation of RecordId

        /// <summary>
        /// Writes the four columns of this record directly into the fields, bypassing SetPropValue;
        /// any other column name goes to the base class, which supplies the return value.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
   
            switch(CheckPrefix(propName))
            {
                case "NUMMER":
                    nummer = reader.ReadStringValue(index);
                    return true;
                case "TITELNAME":
                    titelname = reader.ReadStringValue(index);
                    return true;
                case "ADRESSE":
                    adresse = reader.ReadStringValue(index);
                    return true;
                case "PLZ":
                    plz = reader.ReadStringValue(index);
                    return true;
            }

            return base.LoadProperty(reader, propName, index);
        }

        #endregion
    }
}
