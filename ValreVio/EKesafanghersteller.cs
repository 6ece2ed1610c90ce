/*
 * Wraps one DiKesafanghersteller data item as a RecordId record with five string properties,
 * created lazily through Ditem and loaded column by column in LoadProperty. It also implements
 * IKesaHersteller, IKesa, IRecAnzeige and ISelectable; the members in the IKesaHersteller region
 * are read-only and derive their values from the stored properties: a display text from
 * Kurzbezeichnung and Name, the record Id, and Kurzbezeichnung again.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Enthaelt Fanghersteller für KESA-Anbindung</summary>
    public class EKesafanghersteller : RecordId, IKesaHersteller, IKesa, IRecAnzeige, ISelectable
    {
        private DiKesafanghersteller ditem;

        public DiKesafanghersteller Ditem => ditem ?? (ditem = CreateDataItem() as DiKesafanghersteller);

        protected override DiBase CreateDataItem() => new DiKesafanghersteller();

        protected override int? IdGetter() => Ditem.Id;

        protected override void IdSetter(int? value) => Ditem.Id = value;

        /// <summary>
        /// No defaults are set, so all five strings start null and Anzeige reads as a bare " - "
        /// until they are filled.
        /// </summary>
        public EKesafanghersteller() : base()
        { }

        #region Properties
        public string Kurzbezeichnung
        {
            get { return Ditem.Kurzbezeichnung; }
            set { Ditem.Kurzbezeichnung = SetPropValue("Kurzbezeichnung", Ditem.Kurzbezeichnung, value, true); }
        }

        public string Name
        {
            get { return Ditem.Name; }
            set { Ditem.Name = SetPropValue("Name", Ditem.Name, value, true); }
        }

        public string Name2
        {
            get { return Ditem.Name2; }
            set { Ditem.Name2 = SetPropValue("Name2", Ditem.Name2, value, true); }
        }

        public string Strasse
        {
            get { return Ditem.Strasse; }
            set { Ditem.Strasse = SetPropValue("Strasse", Ditem.Strasse, value, true); }
        }

        public string Plzort
        {
            get { return Ditem.Plzort; }
            set { Ditem.Plzort = SetPropValue("Plzort", Ditem.Plzort, value, true); }
        }
        #endregion Properties

        /// <summary>
        /// Each matched label reads a string into the data item and returns true after the switch;
        /// NAME and NAME2 are separate exact labels, so neither catches the other.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                case "KURZBEZEICHNUNG":
                    Ditem.Kurzbezeichnung = reader.ReadStringValue(index);
                    break;

                case "NAME":
                    Ditem.Name = reader.ReadStringValue(index);
                    break;

                case "NAME2":
                    Ditem.Name2 = reader.ReadStringValue(index);
                    break;

                case "STRASSE":
                    Ditem.Strasse = reader.ReadStringValue(index);
                    break;

                case "PLZORT":
                    Ditem.Plzort = reader.ReadStringValue(index);
                    break;

                default:
                    return base.LoadProperty(reader, propName, index);
            }

            return true;
        }

        #region IKesaHersteller Members
        /// <summary>
        /// Concatenation treats null as empty text: Kurzbezeichnung AB with Name null gives "AB -
        /// ", and both null give just the separator.
        /// </summary>
        public string Anzeige => Kurzbezeichnung + " - " + Name;

        /// <summary>Liefert die Id des Eintrag</summary>
        public int? Herstellerid => base.Id;

        /// <summary>
        /// Read-only alias for Kurzbezeichnung, so it changes whenever Kurzbezeichnung is set or
        /// loaded.
        /// </summary>
        public string Bezeichnung => Kurzbezeichnung;
        #endregion

        /// <summary>
        /// Returns the same text as Anzeige, so anything that shows the object through ToString
        /// displays short name and name.
        /// </summary>
        public override string ToString() => Anzeige;
    }
}
