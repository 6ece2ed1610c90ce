/*
 * Provides the stored fields of EMessgeraet and their accessors. The DiMessgeraet item is created
 * once on first use and holds every column value and the id. Each property reads from the item and
 * writes back the result of SetPropValue. FullName joins two of the fields for display.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio {
    public partial class EMessgeraet {
        /// <summary>
        /// Remains null until Ditem is read, which already happens in the constructor.
        /// </summary>
        private DiMessgeraet ditem = null; //create here for faster access
        /// <summary>
        /// Creates the item through CreateDataItem on first access and caches it. If the as-cast
        /// failed, the next read would try again.
        /// </summary>
        public DiMessgeraet Ditem {
            get {
                return ditem ?? (ditem = CreateDataItem() as DiMessgeraet);
            }
        }

        protected override DiBase CreateDataItem() {
            return new DiMessgeraet();
        }

        /// <summary>
        /// The id is kept on the data item rather than in a field of the record.
        /// </summary>
        protected override int? IdGetter() {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value) {
            Ditem.Id = value;
        }

        /// <summary>
        /// Sets Zweck and Name to null and Aktiv to false directly on the item, bypassing
        /// SetPropValue. The remaining fields keep the item's defaults.
        /// </summary>
        public EMessgeraet () {
            //create empty record
            Ditem.Zweck = null;
            Ditem.Name = null;
            Ditem.Aktiv = false;
        }

        //Properties to access dataitem; overide the ones in BaseClass
        public string Zweck {
            get {
                return Ditem.Zweck;
                }
            // As with every setter here, the item receives SetPropValue's return value, which is
            // computed from the name, the old value and the new value.
            set { Ditem.Zweck = SetPropValue("Zweck", Ditem.Zweck, value); }
        }

        public string Name {
            get {
                return Ditem.Name;
                }
            set { Ditem.Name = SetPropValue("Name", Ditem.Name, value); }
        }

        public string Pruefstelle {
            get {
                return Ditem.Pruefstelle;
                }
            set { Ditem.Pruefstelle = SetPropValue("Pruefstelle", Ditem.Pruefstelle, value); }
        }

        public DateTime? Pruefdatum {
            get {
                return Ditem.Pruefdatum;
                }
            set { Ditem.Pruefdatum = SetPropValue("Pruefdatum", Ditem.Pruefdatum, value); }
        }

        public int? Pruefer {
            get {
                return Ditem.Pruefer;
                }
            set { Ditem.Pruefer = SetPropValue("Pruefer", Ditem.Pruefer, value); }
        }

        public int? Lastchangeid {
            get {
                return Ditem.Lastchangeid;
                }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }

        public string Konstanten {
            get {
                return Ditem.Konstanten;
                }
            set { Ditem.Konstanten = SetPropValue("Konstanten", Ditem.Konstanten, value); }
        }

        public short? Nr {
            get {
                return Ditem.Nr;
                }
            set { Ditem.Nr = SetPropValue("Nr", Ditem.Nr, value); }
        }

        public bool Aktiv {
            get {
                return Ditem.Aktiv;
                }
            set { Ditem.Aktiv = SetPropValue("Aktiv", Ditem.Aktiv, value); }
        }

        public string Type {
            get {
                return Ditem.Type;
                }
            set { Ditem.Type = SetPropValue("Type", Ditem.Type, value); }
        }

        public string Serno {
            get {
                return Ditem.Serno;
                }
            set { Ditem.Serno = SetPropValue("Serno", Ditem.Serno, value); }
        }

        /// <summary>
        /// Joins Name and Type with a space, and null parts become empty. Name "X" with no Type
        /// gives "X ", and a new record gives " ".
        /// </summary>
        public string FullName {
            get { return Name + " " + Type;  }
        }

    }

    /// <summary>
    /// Column container for EMessgeraet. Aktiv is the only bool and the only member that passes
    /// DataBaseTypes.Oracle to DbProperty; it defaults to false.
    /// </summary>
    public class DiMessgeraet : DiId {
        [DbProperty()]
        public string Zweck { get; set; }

        [DbProperty()]
        public string Name { get; set; }

        [DbProperty()]
        public string Pruefstelle { get; set; }

        [DbProperty()]
        public DateTime? Pruefdatum { get; set; }

        [DbProperty()]
        public int? Pruefer { get; set; }

        [DbProperty()]
        public int? Lastchangeid { get; set; }

        [DbProperty()]
        public string Konstanten { get; set; }

        [DbProperty()]
        public short? Nr { get; set; }

        [DbProperty(DataBaseTypes.Oracle)]
        public bool Aktiv { get; set; }

        [DbProperty()]
        public string Type { get; set; }

        [DbProperty()]
        public string Serno { get; set; }

    }
}
