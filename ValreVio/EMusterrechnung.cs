/*
 * Represents one invoice template record whose fields live in a lazily created DiMusterrechnung.
 * Properties forward reads to that item and route writes through SetPropValue, while LoadProperty
 * fills it from a data reader by upper-case column key. No value checks are overridden, so the
 * base class handles them.
 */
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Zeile wird für Vorgabe Rechnung verwendet
    /// </summary>
    public class EMusterrechnung : RecordId
    {
        //Data is represented by the following internal item of data
        private DiMusterrechnung ditem;
        /// <summary>
        /// Created on first access and reused, so the constructor and the loader write into the
        /// same item the properties read.
        /// </summary>
        public DiMusterrechnung Ditem
        {
            get
            {
                return ditem ?? (ditem = CreateDataItem() as DiMusterrechnung);
            }
        }

        protected override DiBase CreateDataItem()
        {
            return new DiMusterrechnung();
        }

        /// <summary>
        /// The id is kept in the data item together with the template's text fields.
        /// </summary>
        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Only Bezeichnung is set, explicitly to null and directly on Ditem. The other fields,
        /// including Skonto and Ertragsgruppe, keep their null default.
        /// </summary>
        public EMusterrechnung()
        {
            Ditem.Bezeichnung = null;
        }
             
        #region PropertyDefinition

        /// <summary>
        /// Bezeichnung zur Rechnung, wird vom Programm eingestellt
        /// </summary>
        public string Bezeichnung
        {
            get  { return Ditem.Bezeichnung; }
            // Writes go through SetPropValue with the property name, the current value and the new
            // one, and its result is stored.
            set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value); }
        }
        /// <summary>
        /// Kurztext zur Rechnung
        /// </summary>
        public string Text
        {
            get  { return Ditem.Text; }
            set { Ditem.Text = SetPropValue("Text", Ditem.Text, value); }
        }
        /// <summary>
        /// Fusstext zur Rechnung
        /// </summary>
        public string Fusstext
        {
            get  { return Ditem.Fusstext; }
            set { Ditem.Fusstext = SetPropValue("Fusstext", Ditem.Fusstext, value); }
        }
        public string Beitext
        {
            get  { return Ditem.Beitext; }
            set { Ditem.Beitext = SetPropValue("Beitext", Ditem.Beitext, value); }
        }
        public float? Skonto
        {
            get  { return Ditem.Skonto; }
            // Skonto is a nullable float with no range check in this class, so any value is handed
            // to SetPropValue as given.
            set { Ditem.Skonto = SetPropValue("Skonto", Ditem.Skonto, value); }
        }
        /// <summary>
        /// Ertragsgruppe
        /// </summary>
        public int? Ertragsgruppe
        {
            get  { return Ditem.Ertragsgruppe; }
            set { Ditem.Ertragsgruppe = SetPropValue("Ertragsgruppe", Ditem.Ertragsgruppe, value); }
        }
        public int? Lastchangeid
        {
            get  { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }
        #endregion

#region ObjectRelations
#endregion

#region PropertyLoader

        //Loads record field values into the properties
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Each matched key writes straight into Ditem and returns true, and unmatched keys go
            // to the base loader.
            switch (CheckPrefix(propName))
            {
                case "BEZEICHNUNG":
                Ditem.Bezeichnung = reader.ReadStringValue(index); return true;
                case "TEXT":
                Ditem.Text = reader.ReadStringValue(index); return true;
                case "FUSSTEXT":
                Ditem.Fusstext = reader.ReadStringValue(index); return true;
                case "BEITEXT":
                Ditem.Beitext = reader.ReadStringValue(index); return true;
                case "SKONTO":
                // Skonto is read with ReadFloatValue to match its float type, while the text
                // columns use ReadStringValue.
                Ditem.Skonto = reader.ReadFloatValue(index); return true;
                case "ERTRAGSGRUPPE":
                Ditem.Ertragsgruppe = reader.ReadIntValue(index); return true;
                case "LASTCHANGEID":
                Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
                default:
                return base.LoadProperty(reader, propName, index);
            }
        }
#endregion 
#region ObjectActions
#endregion
 
    }
}
