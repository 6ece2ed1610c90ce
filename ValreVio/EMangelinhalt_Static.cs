/*
 * Declares the stored fields of EMangelinhalt and the record wrapper around them. DiMangelinhalt
 * holds one DbProperty-marked auto-property per database column. EMangelinhalt keeps a single
 * lazily created instance of it and stores the record id there. Each field is exposed through a
 * property that reads from the item and writes back SetPropValue's result. ToString combines
 * Nummer and Titel for display.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio {
    public partial class EMangelinhalt {
        /// <summary>
        /// Null until Ditem is first read. The constructor reads it, so every constructed record
        /// has an item.
        /// </summary>
        private DiMangelinhalt ditem = null; //create here for faster access
        /// <summary>
        /// Builds the item through CreateDataItem on first access and caches it. If the result were
        /// not a DiMangelinhalt, the as-cast would give null and creation would be tried again on
        /// the next read.
        /// </summary>
        public DiMangelinhalt Ditem {
            get {
                return ditem ?? (ditem = CreateDataItem() as DiMangelinhalt);
            }
        }

        protected override DiBase CreateDataItem() {
            return new DiMangelinhalt();
        }

        /// <summary>
        /// The id is stored on the data item, not on the record.
        /// </summary>
        protected override int? IdGetter() {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value) {
            Ditem.Id = value;
        }

        /// <summary>
        /// Writes defaults straight into the item without SetPropValue: Gruppe and Katalogid get 0,
        /// all five flags get false, and Nummer gets null. Titel, Frist and the other fields keep
        /// the item's defaults, which are null for these string and nullable types.
        /// </summary>
        public EMangelinhalt () {
            //create empty record
            Ditem.Nummer = null;
            Ditem.Gruppe = 0;
            Ditem.Feuerbeschau = false;
            Ditem.Mobile = false;
            Ditem.Katalogid = 0;
            Ditem.Befund = false;
            Ditem.Hinweis = false;
            Ditem.Aktiv = false;
        }

        //Properties to access dataitem; overide the ones in BaseClass
        public string Nummer {
            get {
                return Ditem.Nummer;
                }
            // Each setter hands the name, the old value and the new value to SetPropValue and
            // stores what it returns. The item therefore receives SetPropValue's result, which is
            // not necessarily the argument.
            set { Ditem.Nummer = SetPropValue("Nummer", Ditem.Nummer, value); }
        }

        public string Titel {
            get {
                return Ditem.Titel;
                }
            set { Ditem.Titel = SetPropValue("Titel", Ditem.Titel, value); }
        }

        public string Inhalt {
            get {
                return Ditem.Inhalt;
                }
            set { Ditem.Inhalt = SetPropValue("Inhalt", Ditem.Inhalt, value); }
        }

        public string Vorschlag {
            get {
                return Ditem.Vorschlag;
                }
            set { Ditem.Vorschlag = SetPropValue("Vorschlag", Ditem.Vorschlag, value); }
        }

        public short? Gruppe {
            get {
                return Ditem.Gruppe;
                }
            set { Ditem.Gruppe = SetPropValue("Gruppe", Ditem.Gruppe, value); }
        }

        public short? Frist {
            get {
                return Ditem.Frist;
                }
            set { Ditem.Frist = SetPropValue("Frist", Ditem.Frist, value); }
        }

        public bool Feuerbeschau {
            get {
                return Ditem.Feuerbeschau;
                }
            set { Ditem.Feuerbeschau = SetPropValue("Feuerbeschau", Ditem.Feuerbeschau, value); }
        }

        public int? Lastchangeid {
            get {
                return Ditem.Lastchangeid;
                }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }

        /// <summary>
        /// Text sort key, compared as a string, unlike the integer Sortierung.
        /// </summary>
        public string Sortnr {
            get {
                return Ditem.Sortnr;
                }
            set { Ditem.Sortnr = SetPropValue("Sortnr", Ditem.Sortnr, value); }
        }

        public string Gesetz {
            get {
                return Ditem.Gesetz;
                }
            set { Ditem.Gesetz = SetPropValue("Gesetz", Ditem.Gesetz, value); }
        }

        public bool Mobile {
            get {
                return Ditem.Mobile;
                }
            set { Ditem.Mobile = SetPropValue("Mobile", Ditem.Mobile, value); }
        }

        public int? Katalogid {
            get {
                return Ditem.Katalogid;
                }
            set { Ditem.Katalogid = SetPropValue("Katalogid", Ditem.Katalogid, value); }
        }

        public bool Befund {
            get {
                return Ditem.Befund;
                }
            set { Ditem.Befund = SetPropValue("Befund", Ditem.Befund, value); }
        }

        public string Kategorie {
            get {
                return Ditem.Kategorie;
                }
            set { Ditem.Kategorie = SetPropValue("Kategorie", Ditem.Kategorie, value); }
        }

        public bool Hinweis {
            get {
                return Ditem.Hinweis;
                }
            set { Ditem.Hinweis = SetPropValue("Hinweis", Ditem.Hinweis, value); }
        }

        public string Zuordnung {
            get {
                return Ditem.Zuordnung;
                }
            set { Ditem.Zuordnung = SetPropValue("Zuordnung", Ditem.Zuordnung, value); }
        }

        public string Textchkliste {
            get {
                return Ditem.Textchkliste;
                }
            set { Ditem.Textchkliste = SetPropValue("Textchkliste", Ditem.Textchkliste, value); }
        }

        public string Filterchkliste {
            get {
                return Ditem.Filterchkliste;
                }
            set { Ditem.Filterchkliste = SetPropValue("Filterchkliste", Ditem.Filterchkliste, value); }
        }

        public int? Sortierung {
            get {
                return Ditem.Sortierung;
                }
            set { Ditem.Sortierung = SetPropValue("Sortierung", Ditem.Sortierung, value); }
        }

        public bool Aktiv {
            get {
                return Ditem.Aktiv;
                }
            set { Ditem.Aktiv = SetPropValue("Aktiv", Ditem.Aktiv, value); }
        }

        /// <summary>
        /// Joins Nummer and Titel with one space, and a null part becomes empty. Nummer "A12" with
        /// no Titel gives "A12 ", and a fresh record gives " ".
        /// </summary>
        public override string ToString() {
            return Nummer + " " + Titel ;
        }

    }

    /// <summary>
    /// Column container for EMangelinhalt. Every member carries DbProperty. The five bool members,
    /// and only those, pass DataBaseTypes.Oracle; being non-nullable, they default to false. All
    /// other members are strings or nullable and default to null.
    /// </summary>
    public class DiMangelinhalt : DiId {
        [DbProperty()]
        public string Nummer { get; set; }

        [DbProperty()]
        public string Titel { get; set; }

        [DbProperty()]
        public string Inhalt { get; set; }

        [DbProperty()]
        public string Vorschlag { get; set; }

        [DbProperty()]
        public short? Gruppe { get; set; }

        [DbProperty()]
        public short? Frist { get; set; }

        /// <summary>
        /// Non-nullable bool, so an absent value cannot be represented here; a freshly created item
        /// reports false.
        /// </summary>
        [DbProperty(DataBaseTypes.Oracle)]
        public bool Feuerbeschau { get; set; }

        [DbProperty()]
        public int? Lastchangeid { get; set; }

        [DbProperty()]
        public string Sortnr { get; set; }

        [DbProperty()]
        public string Gesetz { get; set; }

        [DbProperty(DataBaseTypes.Oracle)]
        public bool Mobile { get; set; }

        [DbProperty()]
        public int? Katalogid { get; set; }

        [DbProperty(DataBaseTypes.Oracle)]
        public bool Befund { get; set; }

        [DbProperty()]
        public string Kategorie { get; set; }

        [DbProperty(DataBaseTypes.Oracle)]
        public bool Hinweis { get; set; }

        [DbProperty()]
        public string Zuordnung { get; set; }

        [DbProperty()]
        public string Textchkliste { get; set; }

        [DbProperty()]
        public string Filterchkliste { get; set; }

        [DbProperty()]
        public int? Sortierung { get; set; }

        [DbProperty(DataBaseTypes.Oracle)]
        public bool Aktiv { get; set; }

    }
}
