/*
 * Wraps one tariff-price record. ETarifpreis keeps every column value in a lazily created
 * DiTarifpreis and exposes each one through a typed property. Each setter stores whatever
 * SetPropValue returns for the property name, the old value and the new value. LoadProperty fills
 * the same data item straight from an IDataReader, one column at a time, and bypasses the setters.
 * InternalCheckValue adds a lower year bound for Datum in front of the base checks.
 */
using System;
using System.Data;
using System.Data.Common;

using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    public class ETarifpreis : RecordId
    {
        /// <summary>
        /// Backing field for all column values; only the Ditem getter touches it, so creation
        /// happens in one place.
        /// </summary>
        private DiTarifpreis ditem;
        public DiTarifpreis Ditem
        {
            get
            {
                // Created on first access through CreateDataItem, so the constructor, the Id
                // overrides and the properties all share one instance, whichever of them reaches
                // it first.
                return this.ditem ?? (this.ditem = CreateDataItem() as DiTarifpreis);
            }
        }

        /// <summary>
        /// Factory used by the lazy Ditem getter. The getter casts the result with as DiTarifpreis,
        /// so an override must return that type or a subclass of it.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiTarifpreis();
        }

        /// <summary>
        /// These two overrides route the record identifier into Ditem.Id, so the id is held with
        /// the other column values.
        /// </summary>
        protected override Int32? IdGetter()
        {
            return this.Ditem.Id;
        }
        protected override void IdSetter(Int32? value)
        {
            this.Ditem.Id = value;
        }

        #region Construtor
        /// <summary>
        /// Starting values are written straight into the data item, so SetPropValue is not called
        /// for them. Tariftyp, Grundgeschosse, Name, Gesetzestext, Gesetzeszusatz and Lastchangeid
        /// are not assigned and keep whatever DiTarifpreis starts with.
        /// </summary>
        public ETarifpreis()
        {
            Ditem.Tarif = null;
            Ditem.Preisklasse = 0;
            Ditem.Datum = null;
            Ditem.Hauptbetrag = 0;
            Ditem.Nebenbetrag = 0;
            Ditem.Mindestbetrag = 0;
            Ditem.Zusatzbetrag = 0;
            Ditem.Objektbetrag = 0;
            Ditem.Preis1 = 0;
            Ditem.Preis2 = 0;
            Ditem.Preis3 = 0;
            Ditem.Einzelzuschlag = 0;
            Ditem.Sortnr = 0;
            Ditem.Preis4 = 0;
		}

        #endregion

        #region Public properties
        /// <summary>
        /// Each property below reads from Ditem. On set it stores whatever SetPropValue returns
        /// when given the property's own name, the current value and the new value.
        /// </summary>
        public string Tarif
        {
            get { return Ditem.Tarif; }
            set { Ditem.Tarif = SetPropValue <string>("Tarif", Ditem.Tarif, value); }
        }
        public Int16? Preisklasse
        {
            get { return Ditem.Preisklasse; }
            set { Ditem.Preisklasse = SetPropValue <Int16?>("Preisklasse", Ditem.Preisklasse, value); }
        }
        public DateTime? Datum
        {
            get { return Ditem.Datum; }
            set { Ditem.Datum = SetPropValue <DateTime?>("Datum", Ditem.Datum, value); }
        }
        public double? Hauptbetrag
        {
            get { return Ditem.Hauptbetrag; }
            set { Ditem.Hauptbetrag = SetPropValue <double?>("Hauptbetrag", Ditem.Hauptbetrag, value); }
        }
        public double? Nebenbetrag
        {
            get { return Ditem.Nebenbetrag; }
            set { Ditem.Nebenbetrag = SetPropValue <double?>("Nebenbetrag", Ditem.Nebenbetrag, value); }
        }
        public double? Mindestbetrag
        {
            get { return Ditem.Mindestbetrag; }
            set { Ditem.Mindestbetrag = SetPropValue <double?>("Mindestbetrag", Ditem.Mindestbetrag, value); }
        }
        public double? Zusatzbetrag
        {
            get { return Ditem.Zusatzbetrag; }
            set { Ditem.Zusatzbetrag = SetPropValue <double?>("Zusatzbetrag", Ditem.Zusatzbetrag, value); }
        }
        public double? Objektbetrag
        {
            get { return Ditem.Objektbetrag; }
            set { Ditem.Objektbetrag = SetPropValue <double?>("Objektbetrag", Ditem.Objektbetrag, value); }
        }
        public double? Preis1
        {
            get { return Ditem.Preis1; }
            set { Ditem.Preis1 = SetPropValue <double?>("Preis1", Ditem.Preis1, value); }
        }
        public double? Preis2
        {
            get { return Ditem.Preis2; }
            set { Ditem.Preis2 = SetPropValue <double?>("Preis2", Ditem.Preis2, value); }
        }
        public double? Preis3
        {
            get { return Ditem.Preis3; }
            set { Ditem.Preis3 = SetPropValue <double?>("Preis3", Ditem.Preis3, value); }
        }
        /// <summary>
        /// Einzelzuschlag is the only float column; LoadProperty reads it with ReadFloatValue,
        /// while the other amounts use ReadDoubleValue.
        /// </summary>
        public float? Einzelzuschlag
        {
            get { return Ditem.Einzelzuschlag; }
            set { Ditem.Einzelzuschlag = SetPropValue <float?>("Einzelzuschlag", Ditem.Einzelzuschlag, value); }
        }
        public Int16? Tariftyp
        {
            get { return Ditem.Tariftyp; }
            set { Ditem.Tariftyp = SetPropValue <Int16?>("Tariftyp", Ditem.Tariftyp, value); }
        }
        public Int16? Grundgeschosse
        {
            get { return Ditem.Grundgeschosse; }
            set { Ditem.Grundgeschosse = SetPropValue <Int16?>("Grundgeschosse", Ditem.Grundgeschosse, value); }
        }
        public Int16? Sortnr
        {
            get { return Ditem.Sortnr; }
            set { Ditem.Sortnr = SetPropValue <Int16?>("Sortnr", Ditem.Sortnr, value); }
        }
        public string Name
        {
            get { return Ditem.Name; }
            set { Ditem.Name = SetPropValue <string>("Name", Ditem.Name, value); }
        }
        public string Gesetzestext
        {
            get { return Ditem.Gesetzestext; }
            set { Ditem.Gesetzestext = SetPropValue <string>("Gesetzestext", Ditem.Gesetzestext, value); }
        }
        public string Gesetzeszusatz
        {
            get { return Ditem.Gesetzeszusatz; }
            set { Ditem.Gesetzeszusatz = SetPropValue <string>("Gesetzeszusatz", Ditem.Gesetzeszusatz, value); }
        }
        public Int32? Lastchangeid
        {
            get { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue <Int32?>("Lastchangeid", Ditem.Lastchangeid, value); }
        }
        public double? Preis4
        {
            get { return Ditem.Preis4; }
            set { Ditem.Preis4 = SetPropValue <double?>("Preis4", Ditem.Preis4, value); }
        }

        #endregion

        #region IRec methode

        /// <summary>
        /// Maps one reader column onto the data item and returns true once the name is recognised.
        /// Values go to Ditem directly, so nothing here calls SetPropValue or InternalCheckValue.
        /// The case labels are upper case, so a column matches only when CheckPrefix returns its
        /// name in that form.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, Int32 index)
        {
            switch (CheckPrefix(propName))
            {
                case "TARIF": Ditem.Tarif = reader.ReadStringValue(index); return true;
                case "PREISKLASSE": Ditem.Preisklasse = reader.ReadShortValue(index); return true;
                case "DATUM": Ditem.Datum = reader.TryGetDateTime(index); return true;
                case "HAUPTBETRAG": Ditem.Hauptbetrag = reader.ReadDoubleValue(index); return true;
                case "NEBENBETRAG": Ditem.Nebenbetrag = reader.ReadDoubleValue(index); return true;
                case "MINDESTBETRAG": Ditem.Mindestbetrag = reader.ReadDoubleValue(index); return true;
                case "ZUSATZBETRAG": Ditem.Zusatzbetrag = reader.ReadDoubleValue(index); return true;
                case "OBJEKTBETRAG": Ditem.Objektbetrag = reader.ReadDoubleValue(index); return true;
                case "PREIS1": Ditem.Preis1 = reader.ReadDoubleValue(index); return true;
                case "PREIS2": Ditem.Preis2 = reader.ReadDoubleValue(index); return true;
                case "PREIS3": Ditem.Preis3 = reader.ReadDoubleValue(index); return true;
                case "EINZELZUSCHLAG": Ditem.Einzelzuschlag = reader.ReadFloatValue(index); return true;
                case "TARIFTYP": Ditem.Tariftyp = reader.ReadShortValue(index); return true;
                case "GRUNDGESCHOSSE": Ditem.Grundgeschosse = reader.ReadShortValue(index); return true;
                case "SORTNR": Ditem.Sortnr = reader.ReadShortValue(index); return true;
                case "NAME": Ditem.Name = reader.ReadStringValue(index); return true;
                case "GESETZESTEXT": Ditem.Gesetzestext = reader.ReadStringValue(index); return true;
                case "GESETZESZUSATZ": Ditem.Gesetzeszusatz = reader.ReadStringValue(index); return true;
                case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
                case "PREIS4": Ditem.Preis4 = reader.ReadDoubleValue(index); return true;
            }
            // Any column not matched above is left to the base implementation, and its result is
            // returned unchanged.
            return base.LoadProperty(reader, propName, index);
        }

        #endregion

        #region Check datatype and convert

        /// <summary>
        /// Decides whether a value is acceptable for the named property. Null passes for every name
        /// before any rule runs. The name is upper-cased, so "Datum" and "datum" reach the same
        /// rule.
        /// </summary>
        protected override bool InternalCheckValue(Object value, string paramName)
        {
            bool result;
            try
            {
                if (value == null) 
                    result = true;
                else
                {
                    string upperParam = paramName.ToUpper();
                    // Only the year is compared: a date in 1939 fails and any date in 1940 or
                    // later passes. Other names fall through to the base check.
                    if (upperParam == "DATUM")
                    {
                        // Datum darf nicht vor 1.1.1940 sein
                        DateTime dt = Convert.ToDateTime(value);
                        if (dt.Year < 1940) 
                            result = false;
                        else 
                            result = true;
                    }
                    else
                        result = base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                // Any exception turns into a plain rejection instead of reaching the caller. This
                // covers Convert.ToDateTime on text that is not a date, a null paramName, and a
                // throwing base check.
                result = false;
            }

            return result;
        }

        #endregion
    }
}
