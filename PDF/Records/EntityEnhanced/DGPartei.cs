/*
 * Record for a party with a name, a floor, a WgsNr value and the key of the object it belongs to.
 * It is loaded column by column through LoadProperty and edited through SetPropValue-backed
 * properties. Anzeige turns name, floor and WgsNr into one pipe-separated line; the object key is
 * not shown there.
 */
using MeldaVex.DBConnection;
using System.Data;
using LorleVel;


namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "1233D7A7-EDBB-48DD-992B-BDE31EC0D093")]
    public class DGPartei : RecordId, IPartei, IRecObjekt
    {
        #region internal members

        /// <summary>
        /// Backing fields written directly by LoadProperty; only the property setters pass values
        /// through SetPropValue.
        /// </summary>
        string geschoss;
        string name;
        string objekt;
        string wgsnr;

        #endregion

        #region properties

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = SetPropValue("Name", name, value);
                
            }
        }
        public string Geschoss
        {
            get
            {
                return geschoss;
            }
            set
            {
                geschoss = SetPropValue("Geschoss", geschoss, value);
                
            }
        }
        public string WgsNr
        {
            get
            {
                return wgsnr;
            }
            set
            {
                wgsnr = SetPropValue("WgsNr", wgsnr, value);
                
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
        /// Blank parts are skipped, but the separator is added before every part after Name whether
        /// or not Name was written. Name "A", Geschoss "2" and WgsNr "5" give "A | 2 | 5"; Geschoss
        /// "2" alone gives " | 2".
        /// </summary>
        public string Anzeige
        {
            get
            {
                string str = "";

                if (!string.IsNullOrWhiteSpace(this.Name))
                {
                    str = this.Name;
                }
                if (!string.IsNullOrWhiteSpace(this.Geschoss))
                {
                    str = str + " | " + this.Geschoss;
                }
                if (!string.IsNullOrWhiteSpace(this.WgsNr))
                {
                    str = str + " | " + this.WgsNr;
                }
                
                return str;
            }
        }

        #endregion

        #region implementation of RecordId

        /// <summary>
        /// Compares the name returned by CheckPrefix with upper-case column names. A match stores
        /// the value and returns true; anything else returns the base class's answer.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {

            switch (CheckPrefix(propName))
            {
                case "OBJEKT":
                    objekt = reader.ReadStringValue(index);
                    return true;
                case "GESCHOSS":
                    geschoss = reader.ReadStringValue(index);
                    return true;
                case "WGSNR":
                    wgsnr = reader.ReadStringValue(index);
                    return true;
                case "NAME":
                    name = reader.ReadStringValue(index);
                    return true;
            }

            return base.LoadProperty(reader, propName, index);
        }

        #endregion
    }
}
