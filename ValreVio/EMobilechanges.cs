/*
 * Holds one pending change record for the mobile database in a lazily created DiMobilechanges. Its
 * properties expose the record's fields and route writes through SetPropValue. LoadProperty fills
 * the item from a data reader by upper-case column key, and InternalCheckValue adds a single date
 * rule on top of the base checks. Ids are read and written on the same data item.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Änderungen, die auf Mobile-DB angewendet werden müssen
    /// </summary>
    public class EMobilechanges : RecordId
    {
        //Data is represented by the following internal item of data
        private DiMobilechanges ditem;
        /// <summary>
        /// First access creates the item, and every later access reuses it, including those from
        /// the constructor and the loader.
        /// </summary>
        public DiMobilechanges Ditem
        {
            get
            {
                return ditem ?? (ditem = CreateDataItem() as DiMobilechanges);
            }
        }

        protected override DiBase CreateDataItem()
        {
            return new DiMobilechanges();
        }

        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Defaults go directly into Ditem without SetPropValue. Referenzid, Tabid, State and
        /// Idrange start at 0, Datum is set to null explicitly and Quittiert to false, while Objekt
        /// and Msg stay null.
        /// </summary>
        public EMobilechanges()
        {
            Ditem.Referenzid = 0;

            Ditem.Tabid = 0;

            Ditem.Datum =  null;

            Ditem.State = 0;

            Ditem.Idrange = 0;

            Ditem.Quittiert = false;
        }
             
        #region PropertyDefinition

        /// <summary>
        /// Referenzid
        /// </summary>
        public int? Referenzid
        {
            get  { return Ditem.Referenzid; }
            set { Ditem.Referenzid = SetPropValue("Referenzid", Ditem.Referenzid, value); }
        }
        /// <summary>
        /// Beschreibung Bsp. Objekt
        /// </summary>
        public string Objekt
        {
            get  { return Ditem.Objekt; }
            set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value); }
        }
        /// <summary>
        /// Tabellen-Kennzeichnung
        /// </summary>
        public short? Tabid
        {
            get  { return Ditem.Tabid; }
            set { Ditem.Tabid = SetPropValue("Tabid", Ditem.Tabid, value); }
        }
        /// <summary>
        /// Zeitpunkt der geplanten Verarbeitung
        /// </summary>
        public DateTime? Datum
        {
            get  { return Ditem.Datum; }
            set { Ditem.Datum = SetPropValue("Datum", Ditem.Datum, value); }
        }
        /// <summary>
        /// Status zur Verarbeitung
        /// </summary>
        public short? State
        {
            get  { return Ditem.State; }
            set { Ditem.State = SetPropValue("State", Ditem.State, value); }
        }
        /// <summary>
        /// Meldung zum Fehler
        /// </summary>
        public string Msg
        {
            get  { return Ditem.Msg; }
            set { Ditem.Msg = SetPropValue("Msg", Ditem.Msg, value); }
        }
        /// <summary>
        /// Bezug zum Idrange, der verwendet wird
        /// </summary>
        public short? Idrange
        {
            get  { return Ditem.Idrange; }
            set { Ditem.Idrange = SetPropValue("Idrange", Ditem.Idrange, value); }
        }
        /// <summary>
        /// Änderung quittiert
        /// </summary>
        public bool Quittiert
        {
            get  { return Ditem.Quittiert; }
            // Quittiert is the only field here whose data-item declaration passes
            // DataBaseTypes.Informix to DbProperty. Its setter follows the same pattern as the
            // others.
            set { Ditem.Quittiert = SetPropValue("Quittiert", Ditem.Quittiert, value); }
        }
        #endregion

#region ObjectRelations
#endregion

#region PropertyLoader

        //Loads record field values into the properties
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Each matched key writes straight into Ditem and returns true, so the base loader is
            // consulted only for keys not listed here.
            switch (CheckPrefix(propName))
            {
                case "REFERENZID":
                Ditem.Referenzid = reader.ReadIntValue(index); return true;
                case "OBJEKT":
                Ditem.Objekt = reader.ReadStringValue(index); return true;
                case "TABID":
                Ditem.Tabid = reader.ReadShortValue(index); return true;
                case "DATUM":
                // Datum is read with TryGetDateTime, unlike the other columns, which use typed
                // Read methods.
                Ditem.Datum = reader.TryGetDateTime(index); return true;
                case "STATE":
                Ditem.State = reader.ReadShortValue(index); return true;
                case "MSG":
                Ditem.Msg = reader.ReadStringValue(index); return true;
                case "IDRANGE":
                Ditem.Idrange = reader.ReadShortValue(index); return true;
                case "QUITTIERT":
                Ditem.Quittiert = reader.ReadBoolValue(index); return true;
                default:
                return base.LoadProperty(reader, propName, index);
            }
        }
#endregion
#region PropertyChecker

        //Property Validator
        //Function to check values before save is committed to database
        protected override bool InternalCheckValue(object value, string paramName)
        {
            try
            {
                // Null is accepted before any name is examined, so clearing Datum is allowed.
                if (value == null)
                    return true;

                switch (paramName.ToUpper())
                {
                    case "DATUM":
                    // Only the year counts, so a Datum in 1939 fails and one in 1940 or later
                    // passes. A value that cannot be converted throws, and the catch turns it into
                    // false.
                    DateTime val = Convert.ToDateTime(value); if (val.Year >= 1940) return true; else return false;

                    default:
                    // All other names, compared in upper case, fall back to the base check.
                    return base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                // This also catches exceptions from the base check, so any failure counts as a
                // rejection.
                return false;
            }

        }


#endregion 
#region ObjectActions
#endregion
 
    }
}
