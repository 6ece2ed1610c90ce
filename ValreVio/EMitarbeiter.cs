/*
 * Wraps one employee data item in a RecordId, so reading, writing, loading and value checks all
 * work on a single lazily created DiMitarbeiter. The constructor writes a few defaults straight
 * into that item. Each public property reads from the item and sends writes through SetPropValue.
 * LoadProperty copies reader columns into the item by upper-case column key, and
 * InternalCheckValue accepts or rejects values for the two date fields and the weekly hours. The
 * record id is kept in the same item through IdGetter and IdSetter.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Bestand an Mitarbeitern, wie Pfleger, Pflegehelfer, Angestellte
    /// </summary>
    public class EMitarbeiter : RecordId
    {
        //Data is represented by the following internal item of data
        private DiMitarbeiter ditem;
        /// <summary>
        /// Created on first access and reused afterwards, so the constructor, the properties, the
        /// loader and the id accessors all work on one instance.
        /// </summary>
        public DiMitarbeiter Ditem
        {
            get
            {
                return ditem ?? (ditem = CreateDataItem() as DiMitarbeiter);
            }
        }

        /// <summary>
        /// Ditem casts this result with as, so the returned object has to be a DiMitarbeiter for
        /// Ditem to hold it.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiMitarbeiter();
        }

        /// <summary>
        /// The id is stored in the data item next to the other fields, not in a separate field of
        /// this class.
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
        /// Defaults are written straight into Ditem without going through SetPropValue. Person,
        /// Wochenstunden and Personhistoryid start at 0 rather than null, while Gebdatum,
        /// Einstelldatum and the salary and account fields stay null until set or loaded.
        /// </summary>
        public EMitarbeiter()
        {
            Ditem.Bezeichnung = null;

            Ditem.Person = 0;

            Ditem.Wochenstunden = 0;

            Ditem.Aktiv = false;

            Ditem.Personhistoryid = 0;
        }
             
        #region PropertyDefinition

        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Bezeichnung
        {
            get  { return Ditem.Bezeichnung; }
            // Every setter passes the property name, the current value and the new one to
            // SetPropValue and stores what it returns. All properties below follow this pattern,
            // so a new property needs its own name string written the same way.
            set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value); }
        }
        /// <summary>
        /// Ist der Mitarbeiter mit einer Person verknüft?
        /// </summary>
        public int? Person
        {
            get  { return Ditem.Person; }
            set { Ditem.Person = SetPropValue("Person", Ditem.Person, value); }
        }
        /// <summary>
        /// Geburtsdatum des Mitarbeiters
        /// </summary>
        public DateTime? Gebdatum
        {
            get  { return Ditem.Gebdatum; }
            set { Ditem.Gebdatum = SetPropValue("Gebdatum", Ditem.Gebdatum, value); }
        }
        /// <summary>
        /// Sozialversicherungsnummer
        /// </summary>
        public short? Soznr
        {
            get  { return Ditem.Soznr; }
            set { Ditem.Soznr = SetPropValue("Soznr", Ditem.Soznr, value); }
        }
        /// <summary>
        /// Einstellungsdatum
        /// </summary>
        public DateTime? Einstelldatum
        {
            get  { return Ditem.Einstelldatum; }
            set { Ditem.Einstelldatum = SetPropValue("Einstelldatum", Ditem.Einstelldatum, value); }
        }
        /// <summary>
        /// 0 voll- oder 1 teilzeitbeschäftigt
        /// </summary>
        public int? Anstellungstyp
        {
            get  { return Ditem.Anstellungstyp; }
            set { Ditem.Anstellungstyp = SetPropValue("Anstellungstyp", Ditem.Anstellungstyp, value); }
        }
        /// <summary>
        /// Wochenstunden
        /// </summary>
        public short? Wochenstunden
        {
            get  { return Ditem.Wochenstunden; }
            set { Ditem.Wochenstunden = SetPropValue("Wochenstunden", Ditem.Wochenstunden, value); }
        }
        /// <summary>
        /// Monatsgehalt
        /// </summary>
        public double? Gehalt
        {
            get  { return Ditem.Gehalt; }
            set { Ditem.Gehalt = SetPropValue("Gehalt", Ditem.Gehalt, value); }
        }
        /// <summary>
        /// Ist Mitarbeiter als Prüfer bekannt?
        /// </summary>
        public int? Pruefer
        {
            get  { return Ditem.Pruefer; }
            set { Ditem.Pruefer = SetPropValue("Pruefer", Ditem.Pruefer, value); }
        }
        /// <summary>
        /// ans Konto
        /// </summary>
        public int? Erloeskonto
        {
            get  { return Ditem.Erloeskonto; }
            set { Ditem.Erloeskonto = SetPropValue("Erloeskonto", Ditem.Erloeskonto, value); }
        }
        /// <summary>
        /// an Kassenkonto
        /// </summary>
        public int? Kassakonto
        {
            get  { return Ditem.Kassakonto; }
            set { Ditem.Kassakonto = SetPropValue("Kassakonto", Ditem.Kassakonto, value); }
        }
        /// <summary>
        /// Letzter Änderungsdatensatz
        /// </summary>
        public int? Lastchangeid
        {
            get  { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }
        public int? Farbe
        {
            get  { return Ditem.Farbe; }
            set { Ditem.Farbe = SetPropValue("Farbe", Ditem.Farbe, value); }
        }
        /// <summary>
        /// Ist der Mitarbeiter noch im Dienst?
        /// </summary>
        public bool Aktiv
        {
            get  { return Ditem.Aktiv; }
            set { Ditem.Aktiv = SetPropValue("Aktiv", Ditem.Aktiv, value); }
        }
        /// <summary>
        /// Id des PersonhistoryDatensatzes
        /// </summary>
        public int? Personhistoryid
        {
            get  { return Ditem.Personhistoryid; }
            set { Ditem.Personhistoryid = SetPropValue("Personhistoryid", Ditem.Personhistoryid, value); }
        }
        #endregion

#region ObjectRelations
#endregion

#region PropertyLoader

        //Loads record field values into the properties
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Each case compares the key from CheckPrefix with an upper-case column name, writes
            // straight into Ditem without SetPropValue and returns true. An unmatched key falls
            // through to the base loader, whose result is returned.
            switch (CheckPrefix(propName))
            {
                case "BEZEICHNUNG":
                Ditem.Bezeichnung = reader.ReadStringValue(index); return true;
                case "PERSON":
                Ditem.Person = reader.ReadIntValue(index); return true;
                case "GEBDATUM":
                // Date columns use TryGetDateTime, while the other columns use the typed Read
                // method that matches each property's type.
                Ditem.Gebdatum = reader.TryGetDateTime(index); return true;
                case "SOZNR":
                Ditem.Soznr = reader.ReadShortValue(index); return true;
                case "EINSTELLDATUM":
                Ditem.Einstelldatum = reader.TryGetDateTime(index); return true;
                case "ANSTELLUNGSTYP":
                Ditem.Anstellungstyp = reader.ReadIntValue(index); return true;
                case "WOCHENSTUNDEN":
                Ditem.Wochenstunden = reader.ReadShortValue(index); return true;
                case "GEHALT":
                Ditem.Gehalt = reader.ReadDoubleValue(index); return true;
                case "PRUEFER":
                Ditem.Pruefer = reader.ReadIntValue(index); return true;
                case "ERLOESKONTO":
                Ditem.Erloeskonto = reader.ReadIntValue(index); return true;
                case "KASSAKONTO":
                Ditem.Kassakonto = reader.ReadIntValue(index); return true;
                case "LASTCHANGEID":
                Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
                case "FARBE":
                Ditem.Farbe = reader.ReadIntValue(index); return true;
                case "AKTIV":
                Ditem.Aktiv = reader.ReadBoolValue(index); return true;
                case "PERSONHISTORYID":
                Ditem.Personhistoryid = reader.ReadIntValue(index); return true;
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
            // The whole check sits in a try block, so any conversion exception, including one
            // raised by the base check, becomes a rejection instead of escaping.
            try
            {
                // Null passes for every field, so clearing a date or the weekly hours is accepted.
                if (value == null)
                    return true;

                // Names are upper-cased first, so a caller passing Gebdatum or gebdatum reaches
                // the same case.
                switch (paramName.ToUpper())
                {
                    case "GEBDATUM":
                    // Only the year is compared, so 1939-12-31 is rejected and 1940-01-01 is
                    // accepted. A value that Convert.ToDateTime cannot convert throws, and the
                    // catch turns that into false.
                    DateTime val = Convert.ToDateTime(value); if (val.Year >= 1940) return true; else return false;

                    case "EINSTELLDATUM":
                    // Reuses the val variable declared in the GEBDATUM section, because all
                    // sections of one switch share a scope. The same 1940 lower bound applies.
                    val = Convert.ToDateTime(value); if (val.Year >= 1940) return true; else return false;

                    case "WOCHENSTUNDEN":
                    // Convert.ToInt16 throws for values outside the short range, for example
                    // 40000, and the catch reports that as false.
                    short val2 = Convert.ToInt16(value);
                    // Both bounds are inclusive, so 0 and 80 pass while -1 and 81 fail.
                    if (val2 < 0 || val2 > 80) return false; return true;

                    default:
                    // Every other field, including Gehalt and Soznr, gets only the base check.
                    return base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                return false;
            }

        }


#endregion 
#region ObjectActions
#endregion
 
    }
}
