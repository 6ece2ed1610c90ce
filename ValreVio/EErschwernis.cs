/*
 * Wraps one DiErschwernis item and exposes its five values as properties, with the record Id read
 * and written through the same item. Setters pass changes through SetPropValue, while LoadProperty
 * fills the item straight from an IDataReader by upper-case column name and hands unknown names to
 * the base class.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{

    public class EErschwernis : RecordId
    {
        /// <summary>
        /// Backing store for Ditem; stays null until the first access.
        /// </summary>
        private DiErschwernis ditem;

        public DiErschwernis Ditem
        {
            // Creating on first read means IdGetter, IdSetter, the constructor and the loader all
            // find an item whatever order they run in.
            get { return ditem ?? (ditem = CreateDataItem() as DiErschwernis); }
        }

        /// <summary>
        /// Ditem casts this result with as, so it has to return a DiErschwernis for Ditem to hold
        /// one.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiErschwernis();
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
        /// New records start with Betrag 0.0 and Zuschlag 0.0f rather than null; Text and
        /// Lastchangeid are left null.
        /// </summary>
        public EErschwernis()
             {
            Ditem.Kennung  = null;
            Ditem.Betrag  = 0.0;
            Ditem.Zuschlag  = 0.0f;
        }



        #region Object Properties

        public string Kennung
        {
            get { return Ditem.Kennung; }
            // Each setter passes name, old value, new value and true to SetPropValue and stores
            // whatever it returns.
            set { Ditem.Kennung = SetPropValue<string>("Kennung", Ditem.Kennung, value, true); }
        }


        public string Text
        {
            get { return Ditem.Text; }
            set { Ditem.Text = SetPropValue<string>("Text", Ditem.Text, value, true); }
        }


        public double? Betrag
        {
            get { return Ditem.Betrag; }
            set { Ditem.Betrag = SetPropValue<double?>("Betrag", Ditem.Betrag, value, true); }
        }


        public float? Zuschlag
        {
            get { return Ditem.Zuschlag; }
            set { Ditem.Zuschlag = SetPropValue<float?>("Zuschlag", Ditem.Zuschlag, value, true); }
        }


        public int? Lastchangeid
        {
            get { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue<int?>("Lastchangeid", Ditem.Lastchangeid, value, true); }
        }

        #endregion

        #region Load db functions

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Case labels are upper case, so only a CheckPrefix result in exactly that form
            // matches; loaded values go straight into Ditem, bypassing SetPropValue.
            switch (CheckPrefix(propName))
            {
                case "KENNUNG":
                    Ditem.Kennung = reader.ReadStringValue(index, null);
                    return true;
                case "TEXT":
                    Ditem.Text = reader.ReadStringValue(index, null);
                    return true;
                case "BETRAG":
                    Ditem.Betrag = reader.ReadDoubleValue(index);
                    return true;
                case "ZUSCHLAG":
                    Ditem.Zuschlag = reader.ReadFloatValue(index);
                    return true;
                case "LASTCHANGEID":
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    return true;
                default:
                    // Names not listed here are left to RecordId's LoadProperty, whose result is
                    // returned unchanged.
                    return base.LoadProperty(reader, propName, index);
            }
        }
        #endregion
    }
}
