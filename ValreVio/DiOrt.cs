/*
 * Describes a place record: postal code, state, name, district and several numeric keys. DiOrt
 * holds the columns and EOrt wraps it. Setters store whatever SetPropValue returns, while
 * LoadProperty fills the data item straight from a reader without that call. Before a newly
 * inserted row is posted, EOrt supplies a default Staat, and it turns one specific constraint
 * error into a message naming the place.
 */
using System;
using System.Data;

using LorleVel;

using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiOrt : DiId
	{
		[DbProperty]
		public string Plz { get; set; }
		[DbProperty]
		public string Staat { get; set; }
		[DbProperty]
		public string Ort { get; set; }
		[DbProperty]
		public int? Gemeindenr { get; set; }
		[DbProperty]
		public int? Lastchangeid { get; set; }
		[DbProperty]
		public string Vorwahl { get; set; }
		[DbProperty]
		public int? Ortkennziffer { get; set; }
		[DbProperty]
		public string Bezirk { get; set; }
	}

	public class EOrt : RecordId
	{
		private DiOrt ditem;

		public DiOrt Ditem { get { return ditem ?? (ditem = CreateDataItem() as DiOrt); } }

		protected override DiBase CreateDataItem() { return new DiOrt(); }

		protected override int? IdGetter() { return Ditem.Id; }

		protected override void IdSetter(int? value) { Ditem.Id = value; }

		/// <summary>
		/// The null assignments keep the default values but force Ditem to be created as the entity
		/// is built.
		/// </summary>
		public EOrt()
		{
			Ditem.Plz = null;
			Ditem.Staat = null;
			Ditem.Ort = null;
		}

		public string Plz
		{
			get { return Ditem.Plz; }
			set { Ditem.Plz = SetPropValue("Plz", Ditem.Plz, value); }
		}

		public string Staat
		{
			get { return Ditem.Staat; }
			set { Ditem.Staat = SetPropValue("Staat", Ditem.Staat, value); }
		}

		public string Ort
		{
			get { return Ditem.Ort; }
			set { Ditem.Ort = SetPropValue("Ort", Ditem.Ort, value); }
		}

		public int? Gemeindenr
		{
			get { return Ditem.Gemeindenr; }
			set { Ditem.Gemeindenr = SetPropValue("Gemeindenr", Ditem.Gemeindenr, value); }
		}

		public int? Lastchangeid
		{
			get { return Ditem.Lastchangeid; }
			set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
		}

		public string Vorwahl
		{
			get { return Ditem.Vorwahl; }
			set { Ditem.Vorwahl = SetPropValue("Vorwahl", Ditem.Vorwahl, value); }
		}

		public int? Ortkennziffer
		{
			get { return Ditem.Ortkennziffer; }
			set { Ditem.Ortkennziffer = SetPropValue("Ortkennziffer", Ditem.Ortkennziffer, value); }
		}

		public string Bezirk
		{
			get { return Ditem.Bezirk; }
			set { Ditem.Bezirk = SetPropValue("Bezirk", Ditem.Bezirk, value); }
		}

		/// <summary>
		/// Matches the upper-case name returned by CheckPrefix against the columns; true means
		/// handled, and any unmatched name goes to the base implementation.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "PLZ": Ditem.Plz = reader.ReadStringValue(index); return true;
				case "STAAT": Ditem.Staat = reader.ReadStringValue(index); return true;
				case "ORT": Ditem.Ort = reader.ReadStringValue(index); return true;
				case "GEMEINDENR": Ditem.Gemeindenr = reader.ReadIntValue(index); return true;
				case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
				case "VORWAHL": Ditem.Vorwahl = reader.ReadStringValue(index); return true;
				case "ORTKENNZIFFER": Ditem.Ortkennziffer = reader.ReadIntValue(index); return true;
				case "BEZIRK": Ditem.Bezirk = reader.ReadStringValue(index); return true;

				default: return base.LoadProperty(reader, propName, index);
			}
		}

		/// <summary>
		/// Only rows in the Inserted state with a null or empty Staat get "A". The assignment uses
		/// the property, so it passes through SetPropValue, and it runs before the base step.
		/// </summary>
		public override bool DoBeforePost(IWorkingDataTransaction trans)
		{
			if (UpdateState == UpdateStates.Inserted && string.IsNullOrEmpty(Staat))
			{
				Staat = "A";
			}
			return base.DoBeforePost(trans);
		}

		/// <summary>
		/// When the constraint identifier equals the string "367", the base handler is skipped and
		/// the message names the Ort; a null Ort leaves only the fixed text.
		/// </summary>
		public override string HandleEntityError(string constraint, Exception exception)
		{
			if (constraint == "367")
			{
				return "Gemeindenr nicht vorhanden bei " + Ort;
			}

			return base.HandleEntityError(constraint, exception);
		}
	}
}
