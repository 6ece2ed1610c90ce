/*
 * Wraps one DiFirma data item as a database record: the item is created lazily, its Id reaches the
 * RecordId base through IdGetter and IdSetter, and each column is surfaced as a property. Database
 * reads go through LoadProperty, which writes column values straight into the item, while writes
 * from code go through each setter's SetPropValue call, whose result is what gets stored.
 * InternalCheckValue limits the three Verzugszinsen values to 0 through 100 and hands other names
 * to the base class. The constructor seeds Bezeichnung, Person and the three Mahngebuehr values
 * with 0.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class EFirma : RecordId
    {
        /// <summary>
        /// Backing store for Ditem; stays null until Ditem is first read and is not reassigned once
        /// set.
        /// </summary>
        private DiFirma ditem;

        /// <summary>
        /// Creates the item on first access through the virtual CreateDataItem and caches it; the
        /// as cast yields null if an override returns another type, in which case every access
        /// tries again and callers get null.
        /// </summary>
        public DiFirma Ditem => ditem ?? (ditem = CreateDataItem() as DiFirma);

        /// <summary>
        /// Returns a fresh DiFirma whose own properties are all null until the constructor or
        /// LoadProperty sets them.
        /// </summary>
        protected override DiBase CreateDataItem() => new DiFirma();

        /// <summary>
        /// Goes through Ditem, so it works even when reached before the constructor body has run,
        /// because Ditem builds the item on demand.
        /// </summary>
        protected override int? IdGetter() => Ditem.Id;

        /// <summary>
        /// Writes into the same data item the properties use, so the Id read here and the one on
        /// DiFirma are one value.
        /// </summary>
        protected override void IdSetter(int? value) => Ditem.Id = value;

        /// <summary>
        /// Defaults are written straight to Ditem rather than through the properties, so they skip
        /// SetPropValue; all other columns stay null until set or loaded.
        /// </summary>
        public EFirma() : base()
        {
            Ditem.Bezeichnung = 0;
            Ditem.Person = 0;
            Ditem.Mahngebuehr_1 = 0;
            Ditem.Mahngebuehr_2 = 0;
            Ditem.Mahngebuehr_3 = 0;
        }

        #region Properties

        /// <summary>
        /// Every property follows this pattern: the getter reads the data item, and the setter
        /// passes the property name, current value, new value and a true flag to SetPropValue and
        /// stores whatever it returns. Keep the name string in step with the property, since it is
        /// how the value is identified to the base class.
        /// </summary>
        public short? Bezeichnung
        {
            get { return Ditem.Bezeichnung; }
            set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value, true); }
        }

        public int? Person
        {
            get { return Ditem.Person; }
            set { Ditem.Person = SetPropValue("Person", Ditem.Person, value, true); }
        }

        /// <summary>
        /// Like Mahngebuehr_2 and _3 this starts at 0; InternalCheckValue has no case for the fees,
        /// so any value, negative included, goes to the base rule.
        /// </summary>
        public double? Mahngebuehr_1
        {
            get { return Ditem.Mahngebuehr_1; }
            set { Ditem.Mahngebuehr_1 = SetPropValue("Mahngebuehr_1", Ditem.Mahngebuehr_1, value, true); }
        }

        public double? Mahngebuehr_2
        {
            get { return Ditem.Mahngebuehr_2; }
            set { Ditem.Mahngebuehr_2 = SetPropValue("Mahngebuehr_2", Ditem.Mahngebuehr_2, value, true); }
        }

        public double? Mahngebuehr_3
        {
            get { return Ditem.Mahngebuehr_3; }
            set { Ditem.Mahngebuehr_3 = SetPropValue("Mahngebuehr_3", Ditem.Mahngebuehr_3, value, true); }
        }

        public string Mahntext_1
        {
            get { return Ditem.Mahntext_1; }
            set { Ditem.Mahntext_1 = SetPropValue("Mahntext_1", Ditem.Mahntext_1, value, true); }
        }

        public string Mahntext_2
        {
            get { return Ditem.Mahntext_2; }
            set { Ditem.Mahntext_2 = SetPropValue("Mahntext_2", Ditem.Mahntext_2, value, true); }
        }

        public string Mahntext_3
        {
            get { return Ditem.Mahntext_3; }
            set { Ditem.Mahntext_3 = SetPropValue("Mahntext_3", Ditem.Mahntext_3, value, true); }
        }

        public string Werbung
        {
            get { return Ditem.Werbung; }
            set { Ditem.Werbung = SetPropValue("Werbung", Ditem.Werbung, value, true); }
        }

        /// <summary>
        /// InternalCheckValue limits this to 0 through 100 inclusive; for example 7.5 passes, while
        /// -1 or 100.5 are rejected.
        /// </summary>
        public float? Verzugszinsen
        {
            get { return Ditem.Verzugszinsen; }
            set { Ditem.Verzugszinsen = SetPropValue("Verzugszinsen", Ditem.Verzugszinsen, value, true); }
        }

        public string Firmenbuchnr
        {
            get { return Ditem.Firmenbuchnr; }
            set { Ditem.Firmenbuchnr = SetPropValue("Firmenbuchnr", Ditem.Firmenbuchnr, value, true); }
        }

        /// <summary>
        /// Holds a byte array reference; the setter stores whatever array SetPropValue returns, and
        /// LoadProperty fills it with ReadBlobValue.
        /// </summary>
        public byte[] Logo
        {
            get { return Ditem.Logo; }
            set { Ditem.Logo = SetPropValue("Logo", Ditem.Logo, value, true); }
        }

        public string Dvrnr
        {
            get { return Ditem.Dvrnr; }
            set { Ditem.Dvrnr = SetPropValue("Dvrnr", Ditem.Dvrnr, value, true); }
        }

        public string Uidnr
        {
            get { return Ditem.Uidnr; }
            set { Ditem.Uidnr = SetPropValue("Uidnr", Ditem.Uidnr, value, true); }
        }

        public int? Bank
        {
            get { return Ditem.Bank; }
            set { Ditem.Bank = SetPropValue("Bank", Ditem.Bank, value, true); }
        }

        public string Text1
        {
            get { return Ditem.Text1; }
            set { Ditem.Text1 = SetPropValue("Text1", Ditem.Text1, value, true); }
        }

        public string Text2
        {
            get { return Ditem.Text2; }
            set { Ditem.Text2 = SetPropValue("Text2", Ditem.Text2, value, true); }
        }

        public string Text3
        {
            get { return Ditem.Text3; }
            set { Ditem.Text3 = SetPropValue("Text3", Ditem.Text3, value, true); }
        }

        public string Text4
        {
            get { return Ditem.Text4; }
            set { Ditem.Text4 = SetPropValue("Text4", Ditem.Text4, value, true); }
        }

        public string Text5
        {
            get { return Ditem.Text5; }
            set { Ditem.Text5 = SetPropValue("Text5", Ditem.Text5, value, true); }
        }

        /// <summary>
        /// Same 0 to 100 rule as Verzugszinsen, checked by its own case in InternalCheckValue.
        /// </summary>
        public float? Verzugszinsen_2
        {
            get { return Ditem.Verzugszinsen_2; }
            set { Ditem.Verzugszinsen_2 = SetPropValue("Verzugszinsen_2", Ditem.Verzugszinsen_2, value, true); }
        }

        public float? Verzugszinsen_3
        {
            get { return Ditem.Verzugszinsen_3; }
            set { Ditem.Verzugszinsen_3 = SetPropValue("Verzugszinsen_3", Ditem.Verzugszinsen_3, value, true); }
        }

        public int? Lastchangeid
        {
            get { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); }
        }

        public string Dgnr
        {
            get { return Ditem.Dgnr; }
            set { Ditem.Dgnr = SetPropValue("Dgnr", Ditem.Dgnr, value, true); }
        }

        public string Creditorid
        {
            get { return Ditem.Creditorid; }
            set { Ditem.Creditorid = SetPropValue("Creditorid", Ditem.Creditorid, value, true); }
        }

        public string Betriebnr
        {
            get { return Ditem.Betriebnr; }
            set { Ditem.Betriebnr = SetPropValue("Betriebnr", Ditem.Betriebnr, value, true); }
        }

        public string Hdbuser
        {
            get { return Ditem.Hdbuser; }
            set { Ditem.Hdbuser = SetPropValue("Hdbuser", Ditem.Hdbuser, value, true); }
        }

        public string Hdbpasswort
        {
            get { return Ditem.Hdbpasswort; }
            set { Ditem.Hdbpasswort = SetPropValue("Hdbpasswort", Ditem.Hdbpasswort, value, true); }
        }

        public string Eiblieferid
        {
            get { return Ditem.Eiblieferid; }
            set { Ditem.Eiblieferid = SetPropValue("Eiblieferid", Ditem.Eiblieferid, value, true); }
        }

        public string Eibuser
        {
            get { return Ditem.Eibuser; }
            set { Ditem.Eibuser = SetPropValue("Eibuser", Ditem.Eibuser, value, true); }
        }

        public string Eibpasswort
        {
            get { return Ditem.Eibpasswort; }
            set { Ditem.Eibpasswort = SetPropValue("Eibpasswort", Ditem.Eibpasswort, value, true); }
        }

        public string Stringfeld
        {
            get { return Ditem.Stringfeld; }
            set { Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value, true); }
        }

        public string Frei1
        {
            get { return Ditem.Frei1; }
            set { Ditem.Frei1 = SetPropValue("Frei1", Ditem.Frei1, value, true); }
        }

        public string Frei2
        {
            get { return Ditem.Frei2; }
            set { Ditem.Frei2 = SetPropValue("Frei2", Ditem.Frei2, value, true); }
        }

        public string Frei3
        {
            get { return Ditem.Frei3; }
            set { Ditem.Frei3 = SetPropValue("Frei3", Ditem.Frei3, value, true); }
        }

        public string Frei4
        {
            get { return Ditem.Frei4; }
            set { Ditem.Frei4 = SetPropValue("Frei4", Ditem.Frei4, value, true); }
        }

        public string Frei5
        {
            get { return Ditem.Frei5; }
            set { Ditem.Frei5 = SetPropValue("Frei5", Ditem.Frei5, value, true); }
        }

        public string Steuernr
        {
            get { return Ditem.Steuernr; }
            set { Ditem.Steuernr = SetPropValue("Steuernr", Ditem.Steuernr, value, true); }
        }

        public int? Eiblfdnr
        {
            get { return Ditem.Eiblfdnr; }
            set { Ditem.Eiblfdnr = SetPropValue("Eiblfdnr", Ditem.Eiblfdnr, value, true); }
        }

        #endregion

        /// <summary>
        /// Maps one reader column to a data-item property: the column name goes through CheckPrefix
        /// and the result is matched against upper-case labels. A hit reads the value at index with
        /// the helper for the property's type, stores it straight into Ditem without SetPropValue
        /// and returns true. Adding a column needs a DiFirma property, a wrapping property here and
        /// a case in this switch, or the name falls to base.LoadProperty.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                // A string switch compares ordinally, so each label only matches an identical
                // upper-case string from CheckPrefix.
                case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadShortValue(index);
                    return true;

                case "PERSON":
                    Ditem.Person = reader.ReadIntValue(index);
                    return true;

                case "MAHNGEBUEHR_1":
                    Ditem.Mahngebuehr_1 = reader.ReadDoubleValue(index);
                    return true;

                case "MAHNGEBUEHR_2":
                    Ditem.Mahngebuehr_2 = reader.ReadDoubleValue(index);
                    return true;

                case "MAHNGEBUEHR_3":
                    Ditem.Mahngebuehr_3 = reader.ReadDoubleValue(index);
                    return true;

                case "MAHNTEXT_1":
                    Ditem.Mahntext_1 = reader.ReadStringValue(index);
                    return true;

                case "MAHNTEXT_2":
                    Ditem.Mahntext_2 = reader.ReadStringValue(index);
                    return true;

                case "MAHNTEXT_3":
                    Ditem.Mahntext_3 = reader.ReadStringValue(index);
                    return true;

                case "WERBUNG":
                    Ditem.Werbung = reader.ReadStringValue(index);
                    return true;

                // The three Verzugszinsen columns are read as float, while the three fees above
                // use ReadDoubleValue.
                case "VERZUGSZINSEN":
                    Ditem.Verzugszinsen = reader.ReadFloatValue(index);
                    return true;

                case "FIRMENBUCHNR":
                    Ditem.Firmenbuchnr = reader.ReadStringValue(index);
                    return true;

                // Binary column, read as a whole byte array by ReadBlobValue.
                case "LOGO":
                    Ditem.Logo = reader.ReadBlobValue(index);
                    return true;

                case "DVRNR":
                    Ditem.Dvrnr = reader.ReadStringValue(index);
                    return true;

                case "UIDNR":
                    Ditem.Uidnr = reader.ReadStringValue(index);
                    return true;

                case "BANK":
                    Ditem.Bank = reader.ReadIntValue(index);
                    return true;

                case "TEXT1":
                    Ditem.Text1 = reader.ReadStringValue(index);
                    return true;

                case "TEXT2":
                    Ditem.Text2 = reader.ReadStringValue(index);
                    return true;

                case "TEXT3":
                    Ditem.Text3 = reader.ReadStringValue(index);
                    return true;

                case "TEXT4":
                    Ditem.Text4 = reader.ReadStringValue(index);
                    return true;

                case "TEXT5":
                    Ditem.Text5 = reader.ReadStringValue(index);
                    return true;

                case "VERZUGSZINSEN_2":
                    Ditem.Verzugszinsen_2 = reader.ReadFloatValue(index);
                    return true;

                case "VERZUGSZINSEN_3":
                    Ditem.Verzugszinsen_3 = reader.ReadFloatValue(index);
                    return true;

                case "LASTCHANGEID":
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    return true;

                case "DGNR":
                    Ditem.Dgnr = reader.ReadStringValue(index);
                    return true;

                case "CREDITORID":
                    Ditem.Creditorid = reader.ReadStringValue(index);
                    return true;

                case "BETRIEBNR":
                    Ditem.Betriebnr = reader.ReadStringValue(index);
                    return true;

                case "HDBUSER":
                    Ditem.Hdbuser = reader.ReadStringValue(index);
                    return true;

                case "HDBPASSWORT":
                    Ditem.Hdbpasswort = reader.ReadStringValue(index);
                    return true;

                case "EIBLIEFERID":
                    Ditem.Eiblieferid = reader.ReadStringValue(index);
                    return true;

                case "EIBUSER":
                    Ditem.Eibuser = reader.ReadStringValue(index);
                    return true;

                case "EIBPASSWORT":
                    Ditem.Eibpasswort = reader.ReadStringValue(index);
                    return true;

                case "STRINGFELD":
                    Ditem.Stringfeld = reader.ReadStringValue(index);
                    return true;

                case "FREI1":
                    Ditem.Frei1 = reader.ReadStringValue(index);
                    return true;

                case "FREI2":
                    Ditem.Frei2 = reader.ReadStringValue(index);
                    return true;

                case "FREI3":
                    Ditem.Frei3 = reader.ReadStringValue(index);
                    return true;

                case "FREI4":
                    Ditem.Frei4 = reader.ReadStringValue(index);
                    return true;

                case "FREI5":
                    Ditem.Frei5 = reader.ReadStringValue(index);
                    return true;

                case "STEUERNR":
                    Ditem.Steuernr = reader.ReadStringValue(index);
                    return true;

                case "EIBLFDNR":
                    Ditem.Eiblfdnr = reader.ReadIntValue(index);
                    return true;

                // Names not listed here return whatever base.LoadProperty returns.
                default:
                    return base.LoadProperty(reader, propName, index);
            }
        }

        /// <summary>
        /// Returns true to accept a value for the named property. Null passes for every name, the
        /// three Verzugszinsen names must convert to a double from 0 to 100 inclusive, and other
        /// names defer to base.InternalCheckValue. Any exception, from a failed conversion or from
        /// the base check, becomes false.
        /// </summary>
        protected override bool InternalCheckValue(object value, string paramName)
        {
            try
            {
                // Null is accepted before paramName is looked at, so clearing a field always
                // passes this method.
                if (value == null)
                    return true;

                // ToUpper makes the match ignore casing, e.g. Verzugszinsen_2 becomes
                // VERZUGSZINSEN_2; a null paramName throws here and ends as false in the catch.
                switch (paramName.ToUpper())
                {
                    case "VERZUGSZINSEN":
                        double v = Convert.ToDouble(value);
                        // Both ends are inclusive: 0 and 100 pass, -0.01 and 100.01 fail.
                        if (v >= 0 && v <= 100)
                            return true;

                        return false;

                    // Same rule as VERZUGSZINSEN; it needs its own variable name because all
                    // sections of one switch share a single scope.
                    case "VERZUGSZINSEN_2":
                        double v2 = Convert.ToDouble(value);
                        if (v2 >= 0 && v2 <= 100)
                            return true;

                        return false;

                    case "VERZUGSZINSEN_3":
                        double v3 = Convert.ToDouble(value);
                        if (v3 >= 0 && v3 <= 100)
                            return true;

                        return false;

                    // Names without a case here get the base class's rule inside the same try, so
                    // its exceptions also turn into false.
                    default:
                        return base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                // A FormatException from a non-numeric string or an InvalidCastException from an
                // unconvertible type ends here and rejects the value instead of throwing.
                return false;
            }
        }
    }
}
