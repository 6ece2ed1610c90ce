/*
 * Holds the storage side of EMangel: a DiMangel data item created on first use and shared by every
 * property, the record id kept inside that item, and the constructor defaults. Each public
 * property reads straight from the item. On write, it passes the property name, the old value and
 * the new value to SetPropValue and stores what that call returns.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;


namespace ValreVio {
    public partial class EMangel : RecordId {
        /// <summary>
        /// Cached data item. It stays null until Ditem is first read, and the constructor already
        /// reads it.
        /// </summary>
        private DiMangel ditem = null; //create here for faster access
        /// <summary>
        /// Creates the item on first access through the overridable CreateDataItem and reuses it
        /// afterwards. If a different item type were returned, the as-cast would yield null and
        /// creation would be retried on the next read.
        /// </summary>
        public DiMangel Ditem {
            get {
                return ditem ?? (ditem = CreateDataItem() as DiMangel);
            }
        }

        protected override DiBase CreateDataItem() {
            return new DiMangel();
        }

        /// <summary>
        /// The id is read from and written to the data item rather than stored on the record
        /// itself.
        /// </summary>
        protected override int? IdGetter() {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value) {
            Ditem.Id = value;
        }

        /// <summary>
        /// Sets defaults by writing to Ditem directly, so SetPropValue is not called for them.
        /// Datensatz, Tabelle and Mangelid start at 0, both flags at false, and Objekt, Nummer and
        /// Erstelldatum at null. All other fields keep the item's own defaults.
        /// </summary>
        public EMangel () {
            //create empty record
            Ditem.Datensatz = 0;
            Ditem.Objekt = null;
            Ditem.Erstelldatum = null;
            Ditem.Beanstandung = false;
            Ditem.Tabelle = 0;
            Ditem.Nummer = null;
            Ditem.Lebensgefahr = false;
            Ditem.Mangelid = 0;

        }

        //Properties to access dataitem; overide the ones in BaseClass
        public int? Datensatz {
            get {
                return Ditem.Datensatz;
                }
            // In this setter and every one below, the item stores the value SetPropValue returns
            // rather than the incoming value directly.
            set { Ditem.Datensatz = SetPropValue("Datensatz", Ditem.Datensatz, value); }
        }

        public string Objekt {
            get {
                return Ditem.Objekt;
                }
            set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value); }
        }

        public DateTime? Erstelldatum {
            get {
                return Ditem.Erstelldatum;
                }
            set { Ditem.Erstelldatum = SetPropValue("Erstelldatum", Ditem.Erstelldatum, value); }
        }

        public DateTime? Warndatum {
            get {
                return Ditem.Warndatum;
                }
            set { Ditem.Warndatum = SetPropValue("Warndatum", Ditem.Warndatum, value); }
        }

        public DateTime? Behebungsdatum {
            get {
                return Ditem.Behebungsdatum;
                }
            set { Ditem.Behebungsdatum = SetPropValue("Behebungsdatum", Ditem.Behebungsdatum, value); }
        }

        /// <summary>
        /// Beanstandung and Lebensgefahr are plain bools. Unlike the nullable fields, they cannot
        /// be null and start as false.
        /// </summary>
        public bool Beanstandung {
            get {
                return Ditem.Beanstandung;
                }
            set { Ditem.Beanstandung = SetPropValue("Beanstandung", Ditem.Beanstandung, value); }
        }

        public int? Tabelle {
            get {
                return Ditem.Tabelle;
                }
            set { Ditem.Tabelle = SetPropValue("Tabelle", Ditem.Tabelle, value); }
        }

        public string Zusatz {
            get {
                return Ditem.Zusatz;
                }
            set { Ditem.Zusatz = SetPropValue("Zusatz", Ditem.Zusatz, value); }
        }

        public string Nummer {
            get {
                return Ditem.Nummer;
                }
            set { Ditem.Nummer = SetPropValue("Nummer", Ditem.Nummer, value); }
        }

        public string Text {
            get {
                return Ditem.Text;
                }
            set { Ditem.Text = SetPropValue("Text", Ditem.Text, value); }
        }

        public bool Lebensgefahr {
            get {
                return Ditem.Lebensgefahr;
                }
            set { Ditem.Lebensgefahr = SetPropValue("Lebensgefahr", Ditem.Lebensgefahr, value); }
        }

        public int? Terminid {
            get {
                return Ditem.Terminid;
                }
            set { Ditem.Terminid = SetPropValue("Terminid", Ditem.Terminid, value); }
        }

        public int? Parteiid {
            get {
                return Ditem.Parteiid;
                }
            set { Ditem.Parteiid = SetPropValue("Parteiid", Ditem.Parteiid, value); }
        }

        public int? Lastchangeid {
            get {
                return Ditem.Lastchangeid;
                }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }

        public string Stringfeld {
            get {
                return Ditem.Stringfeld;
                }
            set { Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value); }
        }

        public short? Lfdnr {
            get {
                return Ditem.Lfdnr;
                }
            set { Ditem.Lfdnr = SetPropValue("Lfdnr", Ditem.Lfdnr, value); }
        }

        public int? Mangelid {
            get {
                return Ditem.Mangelid;
                }
            set { Ditem.Mangelid = SetPropValue("Mangelid", Ditem.Mangelid, value); }
        }

        public int? Erledigtid {
            get {
                return Ditem.Erledigtid;
                }
            set { Ditem.Erledigtid = SetPropValue("Erledigtid", Ditem.Erledigtid, value); }
        }

        public short? Erfassung {
            get {
                return Ditem.Erfassung;
                }
            set { Ditem.Erfassung = SetPropValue("Erfassung", Ditem.Erfassung, value); }
        }

        /// <summary>
        /// Numeric state code that StatusText turns into a label; only codes 0 to 7 have one.
        /// </summary>
        public short? Status {
            get {
                return Ditem.Status;
                }
            set { Ditem.Status = SetPropValue("Status", Ditem.Status, value); }
        }
    }

}
