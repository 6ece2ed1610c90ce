/*
 * Maps a row to an entity: the data item holds thirteen columns of int, short, float and string
 * values, and the entity exposes each through a property whose setter goes through SetPropValue.
 * LoadProperty fills the data item column by column, using the reader helper that matches each
 * property's type, and hands unknown names to the base class. The display text, also returned by
 * ToString, combines Bezeichnung with Nennwaermeleistung.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
	/// <summary>
	/// Each DbProperty column here has a matching case in EKesakesseltypen.LoadProperty, and the
	/// reader helper used there must match the property's type.
	/// </summary>
	public class DiKesakesseltypen : DiId
	{
		[DbProperty]
		public int? Herstellerid { get; set; }

		[DbProperty]
		public short? Kategorieid { get; set; }

		[DbProperty]
		public string Bezeichnung { get; set; }

		[DbProperty]
		public short? Vorruecklaufid { get; set; }

		[DbProperty]
		public short? Brennstoffid { get; set; }

		[DbProperty]
		public float? Nennwaermeleistung { get; set; }

		[DbProperty]
		public string Ueberunterdruck { get; set; }

		[DbProperty]
		public float? Abgastemp { get; set; }

		[DbProperty]
		public string Standwand { get; set; }

		[DbProperty]
		public float? Abgasstutzen { get; set; }

		[DbProperty]
		public short? Erstaufnahme { get; set; }

		[DbProperty]
		public string Sonstiges { get; set; }

		[DbProperty]
		public string Data { get; set; }
	}

	public class EKesakesseltypen : RecordId, IKesa, IRecAnzeige, ISelectable
	{
		DiKesakesseltypen ditem = null;
		/// <summary>
		/// Created on first access and then cached; because the constructor is empty, the data item
		/// is created only when a property, the id or LoadProperty first touches it.
		/// </summary>
		public DiKesakesseltypen Ditem
		{
			get { return ditem ?? (ditem = CreateDataItem() as DiKesakesseltypen); }
		}

		protected override DiBase CreateDataItem()
		{
			return new DiKesakesseltypen();
		}

		/// <summary>
		/// The base class's id is kept in Ditem.Id alongside the other columns.
		/// </summary>
		protected override int? IdGetter() => Ditem.Id;
		protected override void IdSetter(int? value) { Ditem.Id = value; }

		/// <summary>
		/// No defaults are set, so unlike EKesafangtypen a new instance leaves Herstellerid null.
		/// </summary>
		public EKesakesseltypen()
		{
		}
	

		#region Properties
		/// <summary>
		/// The setter stores SetPropValue's return value, as do all the setters below.
		/// </summary>
		public int? Herstellerid { get => Ditem.Herstellerid; set => Ditem.Herstellerid = SetPropValue(nameof(Herstellerid), Ditem.Herstellerid, value); }

		public short? Kategorieid { get => Ditem.Kategorieid; set => Ditem.Kategorieid = SetPropValue(nameof(Kategorieid), Ditem.Kategorieid, value); }

		public string Bezeichnung { get => Ditem.Bezeichnung; set => Ditem.Bezeichnung = SetPropValue(nameof(Bezeichnung), Ditem.Bezeichnung, value); }

		public short? Vorruecklaufid { get => Ditem.Vorruecklaufid; set => Ditem.Vorruecklaufid = SetPropValue(nameof(Vorruecklaufid), Ditem.Vorruecklaufid, value); }

		public short? Brennstoffid { get => Ditem.Brennstoffid; set => Ditem.Brennstoffid = SetPropValue(nameof(Brennstoffid), Ditem.Brennstoffid, value); }

		public float? Nennwaermeleistung { get => Ditem.Nennwaermeleistung; set => Ditem.Nennwaermeleistung = SetPropValue(nameof(Nennwaermeleistung), Ditem.Nennwaermeleistung, value); }

		public string Ueberunterdruck { get => Ditem.Ueberunterdruck; set => Ditem.Ueberunterdruck = SetPropValue(nameof(Ueberunterdruck), Ditem.Ueberunterdruck, value); }

		public float? Abgastemp { get => Ditem.Abgastemp; set => Ditem.Abgastemp = SetPropValue(nameof(Abgastemp), Ditem.Abgastemp, value); }

		public string Standwand { get => Ditem.Standwand; set => Ditem.Standwand = SetPropValue(nameof(Standwand), Ditem.Standwand, value); }

		public float? Abgasstutzen { get => Ditem.Abgasstutzen; set => Ditem.Abgasstutzen = SetPropValue(nameof(Abgasstutzen), Ditem.Abgasstutzen, value); }

		public short? Erstaufnahme { get => Ditem.Erstaufnahme; set => Ditem.Erstaufnahme = SetPropValue(nameof(Erstaufnahme), Ditem.Erstaufnahme, value); }

		public string Sonstiges { get => Ditem.Sonstiges; set => Ditem.Sonstiges = SetPropValue(nameof(Sonstiges), Ditem.Sonstiges, value); }

		public string Data { get => Ditem.Data; set => Ditem.Data = SetPropValue(nameof(Data), Ditem.Data, value); }

		#endregion
		/// <summary>
		/// Dispatches on CheckPrefix(propName). Herstellerid uses ReadIntValue, the other id
		/// columns and Erstaufnahme use ReadShortValue, the three float columns use ReadFloatValue,
		/// and text columns use ReadStringValue; each match returns true.
		/// </summary>
		public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "HERSTELLERID":
					Ditem.Herstellerid = reader.ReadIntValue(index);
					return true;
				case "KATEGORIEID":
					Ditem.Kategorieid = reader.ReadShortValue(index);
					return true;
				case "BEZEICHNUNG":
					Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;
				case "VORRUECKLAUFID":
					Ditem.Vorruecklaufid = reader.ReadShortValue(index);
					return true;
				case "BRENNSTOFFID":
					Ditem.Brennstoffid = reader.ReadShortValue(index);
					return true;
				case "NENNWAERMELEISTUNG":
					Ditem.Nennwaermeleistung = reader.ReadFloatValue(index);
					return true;
				case "UEBERUNTERDRUCK":
					Ditem.Ueberunterdruck = reader.ReadStringValue(index);
					return true;
				case "ABGASTEMP":
					Ditem.Abgastemp = reader.ReadFloatValue(index);
					return true;
				case "STANDWAND":
					Ditem.Standwand = reader.ReadStringValue(index);
					return true;
				case "ABGASSTUTZEN":
					Ditem.Abgasstutzen = reader.ReadFloatValue(index);
					return true;
				case "ERSTAUFNAHME":
					Ditem.Erstaufnahme = reader.ReadShortValue(index);
					return true;
				case "SONSTIGES":
					Ditem.Sonstiges = reader.ReadStringValue(index);
					return true;
				case "DATA":
					Ditem.Data = reader.ReadStringValue(index);
					return true;
			}
			// Unmatched names go to the base class, and its result is returned.
			return base.LoadProperty(reader, propName, index);
		}

		/// <summary>
		/// A null Nennwaermeleistung concatenates as empty, giving "K (kW)". A value is formatted
		/// with the current culture, so 24.5 can appear as "K (24.5kW)" or "K (24,5kW)".
		/// </summary>
		public string Anzeige { get => Bezeichnung + " (" + Nennwaermeleistung + "kW)"; }

		public override string ToString()
		{
			return Anzeige;
		}
	}
}
