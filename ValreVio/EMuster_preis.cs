/*
 * Represents one invoice position record and keeps all its fields in a lazily created
 * DiMuster_preis, which this RecordId subclass reads and writes. The constructor seeds the numeric
 * fields with zero. The properties forward reads to the item and route writes through
 * SetPropValue, and LoadProperty maps reader columns onto the item by upper-case key. No
 * InternalCheckValue override is declared, so value checks for these fields come from the base
 * class.
 */
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Positionen für Rechnung, können Leistung sein oder Freitext
    /// </summary>
    public class EMuster_preis : RecordId
    {
        //Data is represented by the following internal item of data
        private DiMuster_preis ditem;
        /// <summary>
        /// Created once on first use and then reused, so constructor defaults, loaded values and
        /// later property writes all land in the same item.
        /// </summary>
        public DiMuster_preis Ditem
        {
            get
            {
                return ditem ?? (ditem = CreateDataItem() as DiMuster_preis);
            }
        }

        /// <summary>
        /// Ditem casts this result with as, so it has to be a DiMuster_preis.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiMuster_preis();
        }

        /// <summary>
        /// The record id is stored in the data item next to the position's other fields.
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
        /// Every numeric field except Lastchangeid gets a zero default, written directly into Ditem
        /// without SetPropValue. The doubles use 0.0 and the floats 0.0f to match their types.
        /// Tarif, Tarifbez, Detailtext, the two unit strings, Rechnungstext and Lastchangeid stay
        /// null.
        /// </summary>
        public EMuster_preis()
        {
            // Musterrechnung and Kontoname start at 0 rather than null, so a fresh position holds
            // 0 in these fields until a value is assigned.
            Ditem.Musterrechnung = 0;

            Ditem.Kontoname = 0;

            Ditem.Tariftyp = 0;

            Ditem.Isbrutto = 0;

            Ditem.Hlpreis = 0.0;

            Ditem.Nlpreis = 0.0;

            Ditem.Mindestpreis = 0.0;

            Ditem.Anzahl = 0.0f;

            Ditem.Zuschlag = 0.0f;

            Ditem.Stk = 0.0f;

            Ditem.Gm = 0.0f;

            Ditem.Lfdnr = 0;

            Ditem.Ekpreis = 0.0;

            Ditem.Eknebenpreis = 0.0;
        }
             
        #region PropertyDefinition

        /// <summary>
        /// Hängt zu Rechnung
        /// </summary>
        public int? Musterrechnung
        {
            get  { return Ditem.Musterrechnung; }
            // Each setter hands the name, the current value and the new value to SetPropValue and
            // keeps its result. The name string is written out by hand for each property, so it
            // has to be spelled to match that property.
            set { Ditem.Musterrechnung = SetPropValue("Musterrechnung", Ditem.Musterrechnung, value); }
        }
        /// <summary>
        /// Name des Conto
        /// </summary>
        public int? Kontoname
        {
            get  { return Ditem.Kontoname; }
            set { Ditem.Kontoname = SetPropValue("Kontoname", Ditem.Kontoname, value); }
        }
        /// <summary>
        /// 0 Pflegeversicherung sonst Zuschüsse
        /// </summary>
        public short? Tariftyp
        {
            get  { return Ditem.Tariftyp; }
            set { Ditem.Tariftyp = SetPropValue("Tariftyp", Ditem.Tariftyp, value); }
        }
        /// <summary>
        /// Bruttopreis in der Rechnung angeben
        /// </summary>
        public short? Isbrutto
        {
            get  { return Ditem.Isbrutto; }
            set { Ditem.Isbrutto = SetPropValue("Isbrutto", Ditem.Isbrutto, value); }
        }
        /// <summary>
        /// StringKennung des Tariftextes
        /// </summary>
        public string Tarif
        {
            get  { return Ditem.Tarif; }
            set { Ditem.Tarif = SetPropValue("Tarif", Ditem.Tarif, value); }
        }
        /// <summary>
        /// TarifBezeichnung
        /// </summary>
        public string Tarifbez
        {
            get  { return Ditem.Tarifbez; }
            set { Ditem.Tarifbez = SetPropValue("Tarifbez", Ditem.Tarifbez, value); }
        }
        /// <summary>
        /// Detailtext zur Position
        /// </summary>
        public string Detailtext
        {
            get  { return Ditem.Detailtext; }
            set { Ditem.Detailtext = SetPropValue("Detailtext", Ditem.Detailtext, value); }
        }
        /// <summary>
        /// Preis HV
        /// </summary>
        public double? Hlpreis
        {
            get  { return Ditem.Hlpreis; }
            set { Ditem.Hlpreis = SetPropValue("Hlpreis", Ditem.Hlpreis, value); }
        }
        /// <summary>
        /// Preis NV
        /// </summary>
        public double? Nlpreis
        {
            get  { return Ditem.Nlpreis; }
            // Hlpreis and Nlpreis each have their own unit string, Einheithl and Einheitnl, stored
            // as separate fields.
            set { Ditem.Nlpreis = SetPropValue("Nlpreis", Ditem.Nlpreis, value); }
        }
        /// <summary>
        /// Mindestpreis
        /// </summary>
        public double? Mindestpreis
        {
            get  { return Ditem.Mindestpreis; }
            // Mindestpreis defaults to 0.0 like the other prices, and nothing in this class
            // compares it with Hlpreis or Nlpreis.
            set { Ditem.Mindestpreis = SetPropValue("Mindestpreis", Ditem.Mindestpreis, value); }
        }
        /// <summary>
        /// Anzahl
        /// </summary>
        public float? Anzahl
        {
            get  { return Ditem.Anzahl; }
            set { Ditem.Anzahl = SetPropValue("Anzahl", Ditem.Anzahl, value); }
        }
        /// <summary>
        /// Zuschlag auf Preis %-Zahl
        /// </summary>
        public float? Zuschlag
        {
            get  { return Ditem.Zuschlag; }
            // Zuschlag is held as a float percentage figure separate from the prices, and nothing
            // in this class applies it to them.
            set { Ditem.Zuschlag = SetPropValue("Zuschlag", Ditem.Zuschlag, value); }
        }
        /// <summary>
        /// Stk
        /// </summary>
        public float? Stk
        {
            get  { return Ditem.Stk; }
            set { Ditem.Stk = SetPropValue("Stk", Ditem.Stk, value); }
        }
        /// <summary>
        /// Gewicht
        /// </summary>
        public float? Gm
        {
            get  { return Ditem.Gm; }
            set { Ditem.Gm = SetPropValue("Gm", Ditem.Gm, value); }
        }
        /// <summary>
        /// Einheit zum Hlpreis
        /// </summary>
        public string Einheithl
        {
            get  { return Ditem.Einheithl; }
            set { Ditem.Einheithl = SetPropValue("Einheithl", Ditem.Einheithl, value); }
        }
        /// <summary>
        /// Einheit zum Nlpreis
        /// </summary>
        public string Einheitnl
        {
            get  { return Ditem.Einheitnl; }
            set { Ditem.Einheitnl = SetPropValue("Einheitnl", Ditem.Einheitnl, value); }
        }
        /// <summary>
        /// Sortierfolge - Lauffelder
        /// </summary>
        public short? Lfdnr
        {
            get  { return Ditem.Lfdnr; }
            set { Ditem.Lfdnr = SetPropValue("Lfdnr", Ditem.Lfdnr, value); }
        }
        /// <summary>
        /// Preis EK
        /// </summary>
        public double? Ekpreis
        {
            get  { return Ditem.Ekpreis; }
            set { Ditem.Ekpreis = SetPropValue("Ekpreis", Ditem.Ekpreis, value); }
        }
        /// <summary>
        /// Nebenpreis EK
        /// </summary>
        public double? Eknebenpreis
        {
            get  { return Ditem.Eknebenpreis; }
            set { Ditem.Eknebenpreis = SetPropValue("Eknebenpreis", Ditem.Eknebenpreis, value); }
        }
        public int? Lastchangeid
        {
            get  { return Ditem.Lastchangeid; }
            // Lastchangeid has no constructor default, so it stays null on a new position until it
            // is set or loaded.
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }
        /// <summary>
        /// Rechnungstext, der aus der Liste übernommen wird
        /// </summary>
        public string Rechnungstext
        {
            get  { return Ditem.Rechnungstext; }
            set { Ditem.Rechnungstext = SetPropValue("Rechnungstext", Ditem.Rechnungstext, value); }
        }
        #endregion

#region ObjectRelations
#endregion

#region PropertyLoader

        //Loads record field values into the properties
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Each listed key from CheckPrefix is written straight into Ditem and returns true.
            // Any key not listed, including a column name not spelled as in these labels, goes to
            // the base loader.
            switch (CheckPrefix(propName))
            {
                case "MUSTERRECHNUNG":
                Ditem.Musterrechnung = reader.ReadIntValue(index); return true;
                case "KONTONAME":
                Ditem.Kontoname = reader.ReadIntValue(index); return true;
                case "TARIFTYP":
                Ditem.Tariftyp = reader.ReadShortValue(index); return true;
                // Isbrutto is a short rather than a bool, so it loads with ReadShortValue and
                // defaults to 0.
                case "ISBRUTTO":
                Ditem.Isbrutto = reader.ReadShortValue(index); return true;
                case "TARIF":
                Ditem.Tarif = reader.ReadStringValue(index); return true;
                case "TARIFBEZ":
                Ditem.Tarifbez = reader.ReadStringValue(index); return true;
                case "DETAILTEXT":
                Ditem.Detailtext = reader.ReadStringValue(index); return true;
                case "HLPREIS":
                // Price columns are read as doubles, and the quantity, surcharge, piece and weight
                // columns as floats, matching the declared property types.
                Ditem.Hlpreis = reader.ReadDoubleValue(index); return true;
                case "NLPREIS":
                Ditem.Nlpreis = reader.ReadDoubleValue(index); return true;
                case "MINDESTPREIS":
                Ditem.Mindestpreis = reader.ReadDoubleValue(index); return true;
                case "ANZAHL":
                Ditem.Anzahl = reader.ReadFloatValue(index); return true;
                case "ZUSCHLAG":
                Ditem.Zuschlag = reader.ReadFloatValue(index); return true;
                case "STK":
                Ditem.Stk = reader.ReadFloatValue(index); return true;
                case "GM":
                Ditem.Gm = reader.ReadFloatValue(index); return true;
                case "EINHEITHL":
                Ditem.Einheithl = reader.ReadStringValue(index); return true;
                case "EINHEITNL":
                Ditem.Einheitnl = reader.ReadStringValue(index); return true;
                case "LFDNR":
                // Lfdnr, the sort sequence number, is read as a short like Tariftyp and Isbrutto.
                Ditem.Lfdnr = reader.ReadShortValue(index); return true;
                case "EKPREIS":
                Ditem.Ekpreis = reader.ReadDoubleValue(index); return true;
                case "EKNEBENPREIS":
                Ditem.Eknebenpreis = reader.ReadDoubleValue(index); return true;
                case "LASTCHANGEID":
                Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
                case "RECHNUNGSTEXT":
                // A field added to the data item also needs a case here, or its column is left to
                // the base loader.
                Ditem.Rechnungstext = reader.ReadStringValue(index); return true;
                default:
                // Whatever the base loader returns is passed back unchanged.
                return base.LoadProperty(reader, propName, index);
            }
        }
#endregion 
#region ObjectActions
#endregion
 
    }
}
