/*
 * Keeps the column values of one record as attributed properties in DiTermintypen and exposes them
 * through ETermintypen, which uses that item as the backing store for every property and for the
 * record id. Reads return the item's value directly. Writes pass the property name, the old value
 * and the new value to SetPropValue and store what it returns. When a row is read, LoadProperty
 * writes each recognised column straight into the item and hands every other name to the base
 * class.
 */
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
	public class DiTermintypen : DiId
    {		[DbProperty()]
		public string Kategorie {get; set;}
		[DbProperty()]
		public int? Farbe {get; set;}
		[DbProperty()]
		public int? Farbeerledigt {get; set;}
		[DbProperty()]
		public int? Musterrechnungid {get; set;}
		/// <summary>
		/// Dosync, Schmutzarbeit and Anzeige are the only members that pass a database type to
		/// DbProperty, and they are the only ones declared as non-nullable value types; every other
		/// member uses DbProperty with no argument.
		/// </summary>
		[DbProperty(DataBaseTypes.SQLite)]
		public bool Dosync {get; set;}
		[DbProperty()]
		public short? Sortnr {get; set;}
		[DbProperty()]
		public string Tarif {get; set;}
		[DbProperty()]
		public short? Defaultperiode {get; set;}
		[DbProperty()]
		public string Defaulttext {get; set;}
		[DbProperty()]
		public short? Options {get; set;}
		[DbProperty()]
		public string Formular {get; set;}
		[DbProperty(DataBaseTypes.SQLite)]
		public bool Schmutzarbeit {get; set;}
		[DbProperty(DataBaseTypes.SQLite)]
		public bool Anzeige {get; set;}

        public DiTermintypen(){}
	}

	public class ETermintypen : RecordId
    {
        private DiTermintypen ditem;

        /// <summary>
        /// The item is created on first access, so the constructor, the id accessors and the
        /// properties all share one instance.
        /// </summary>
        public DiTermintypen Ditem { get { return ditem ?? (ditem = CreateDataItem() as DiTermintypen); } }

        protected override DiBase CreateDataItem() { return new DiTermintypen(); }

        /// <summary>
        /// The record id lives in the data item rather than in a separate field, so it is held
        /// wherever the other columns are held.
        /// </summary>
        protected override int? IdGetter() { return Ditem.Id; }
        protected override void IdSetter(int? value) { Ditem.Id = value; }

        public ETermintypen()
            : base()
        {
			// These defaults are written straight into the item and bypass SetPropValue. Sortnr
			// and Defaultperiode start as 0 rather than null, while Farbe, Tarif and the other
			// unset members stay null.
			Ditem.Kategorie = null;
			Ditem.Dosync = false;
			Ditem.Sortnr = 0;
			Ditem.Defaultperiode = 0;
			Ditem.Schmutzarbeit = false;
			Ditem.Anzeige = false;
        }

		public string Kategorie { 
			get { return Ditem.Kategorie;}
			// This setter shape repeats for every property below: the old value is read from the
			// item first, then the value SetPropValue returns is stored.
			set { Ditem.Kategorie = SetPropValue("Kategorie", Ditem.Kategorie, value, true); }
		}
		public int? Farbe { 
			get { return Ditem.Farbe;}
			set { Ditem.Farbe = SetPropValue("Farbe", Ditem.Farbe, value, true); }
		}
		public int? Farbeerledigt { 
			get { return Ditem.Farbeerledigt;}
			set { Ditem.Farbeerledigt = SetPropValue("Farbeerledigt", Ditem.Farbeerledigt, value, true); }
		}
		public int? Musterrechnungid { 
			get { return Ditem.Musterrechnungid;}
			set { Ditem.Musterrechnungid = SetPropValue("Musterrechnungid", Ditem.Musterrechnungid, value, true); }
		}
		public bool Dosync { 
			get { return Ditem.Dosync;}
			set { Ditem.Dosync = SetPropValue("Dosync", Ditem.Dosync, value, true); }
		}
		public short? Sortnr { 
			get { return Ditem.Sortnr;}
			set { Ditem.Sortnr = SetPropValue("Sortnr", Ditem.Sortnr, value, true); }
		}
		public string Tarif { 
			get { return Ditem.Tarif;}
			set { Ditem.Tarif = SetPropValue("Tarif", Ditem.Tarif, value, true); }
		}
		public short? Defaultperiode { 
			get { return Ditem.Defaultperiode;}
			set { Ditem.Defaultperiode = SetPropValue("Defaultperiode", Ditem.Defaultperiode, value, true); }
		}
		public string Defaulttext { 
			get { return Ditem.Defaulttext;}
			set { Ditem.Defaulttext = SetPropValue("Defaulttext", Ditem.Defaulttext, value, true); }
		}
		public short? Options { 
			get { return Ditem.Options;}
			set { Ditem.Options = SetPropValue("Options", Ditem.Options, value, true); }
		}
		public string Formular { 
			get { return Ditem.Formular;}
			set { Ditem.Formular = SetPropValue("Formular", Ditem.Formular, value, true); }
		}
		public bool Schmutzarbeit { 
			get { return Ditem.Schmutzarbeit;}
			set { Ditem.Schmutzarbeit = SetPropValue("Schmutzarbeit", Ditem.Schmutzarbeit, value, true); }
		}
		public bool Anzeige { 
			get { return Ditem.Anzeige;}
			set { Ditem.Anzeige = SetPropValue("Anzeige", Ditem.Anzeige, value, true); }
		}

		/// <summary>
		/// Returns true when the column was consumed here; any other name gets the base class's
		/// answer.
		/// </summary>
		public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
		{
			// The cases are upper-case, so a column is only picked up when CheckPrefix yields
			// exactly one of these spellings.
			switch (CheckPrefix(propName))
			{
				case "KATEGORIE":
					Ditem.Kategorie = reader.ReadStringValue(index);
					return true;
				case "FARBE":
					Ditem.Farbe = reader.ReadIntValue(index);
					return true;
				case "FARBEERLEDIGT":
					Ditem.Farbeerledigt = reader.ReadIntValue(index);
					return true;
				case "MUSTERRECHNUNGID":
					Ditem.Musterrechnungid = reader.ReadIntValue(index);
					return true;
				case "DOSYNC":
					// Reads assign the item directly, without SetPropValue, so loading a row does
					// not go through the property setters.
					Ditem.Dosync = reader.ReadBoolValue(index);
					return true;
				case "SORTNR":
					Ditem.Sortnr = reader.ReadShortValue(index);
					return true;
				case "TARIF":
					Ditem.Tarif = reader.ReadStringValue(index);
					return true;
				case "DEFAULTPERIODE":
					Ditem.Defaultperiode = reader.ReadShortValue(index);
					return true;
				case "DEFAULTTEXT":
					Ditem.Defaulttext = reader.ReadStringValue(index);
					return true;
				case "OPTIONS":
					Ditem.Options = reader.ReadShortValue(index);
					return true;
				case "FORMULAR":
					Ditem.Formular = reader.ReadStringValue(index);
					return true;
				case "SCHMUTZARBEIT":
					Ditem.Schmutzarbeit = reader.ReadBoolValue(index);
					return true;
				case "ANZEIGE":
					Ditem.Anzeige = reader.ReadBoolValue(index);
					return true;
				default: return base.LoadProperty(reader, propName, index);
			}
		}
    }
}
