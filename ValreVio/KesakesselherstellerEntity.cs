/*
 * Maps a row of five text columns to an entity in the same two-layer way as the other entities:
 * the data item holds the values, and the entity wraps them behind SetPropValue setters and fills
 * them in LoadProperty. On top of that it adds read-only members derived from existing data:
 * Herstellerid, Bezeichnung and the display text.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiKesakesselhersteller : DiId
	{
		[DbProperty]
		public string Kurzbezeichnung { get; set; }

		[DbProperty]
		public string Name { get; set; }

		[DbProperty]
		public string Name2 { get; set; }

		[DbProperty]
		public string Strasse { get; set; }

		[DbProperty]
		public string Plzort { get; set; }

	}

	public class EKesakesselhersteller : RecordId, IKesaHersteller, IKesa, IRecAnzeige, ISelectable
	{
		DiKesakesselhersteller ditem = null;
		public DiKesakesselhersteller Ditem
		{
			get { return ditem ?? (ditem = CreateDataItem() as DiKesakesselhersteller); }
		}

		protected override DiBase CreateDataItem()
		{
			return new DiKesakesselhersteller();
		}

		protected override int? IdGetter() => Ditem.Id;
		protected override void IdSetter(int? value) { Ditem.Id = value; }

		public EKesakesselhersteller()
		{
		}
	
		#region Properties
		public string Kurzbezeichnung { get => Ditem.Kurzbezeichnung; set => Ditem.Kurzbezeichnung = SetPropValue(nameof(Kurzbezeichnung), Ditem.Kurzbezeichnung, value); }

		public string Name { get => Ditem.Name; set => Ditem.Name = SetPropValue(nameof(Name), Ditem.Name, value); }

		public string Name2 { get => Ditem.Name2; set => Ditem.Name2 = SetPropValue(nameof(Name2), Ditem.Name2, value); }

		public string Strasse { get => Ditem.Strasse; set => Ditem.Strasse = SetPropValue(nameof(Strasse), Ditem.Strasse, value); }

		public string Plzort { get => Ditem.Plzort; set => Ditem.Plzort = SetPropValue(nameof(Plzort), Ditem.Plzort, value); }

		#endregion
		public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "KURZBEZEICHNUNG":
					Ditem.Kurzbezeichnung = reader.ReadStringValue(index);
					return true;
				// CheckPrefix's result must equal the label exactly, so NAME and NAME2 are
				// separate cases.
				case "NAME":
					Ditem.Name = reader.ReadStringValue(index);
					return true;
				case "NAME2":
					Ditem.Name2 = reader.ReadStringValue(index);
					return true;
				case "STRASSE":
					Ditem.Strasse = reader.ReadStringValue(index);
					return true;
				case "PLZORT":
					Ditem.Plzort = reader.ReadStringValue(index);
					return true;
			}
			return base.LoadProperty(reader, propName, index);
		}

		/// <summary>
		/// Gives Kurzbezeichnung, a spaced dash, then Name: "AB" and "Alpha" give "AB - Alpha", and
		/// null parts become empty.
		/// </summary>
		public string Anzeige { get => Kurzbezeichnung + " - " + Name; }
		/// <summary>
		/// Returns the record's own Id, so this entity reports itself as the manufacturer; there is
		/// no setter.
		/// </summary>
		public int? Herstellerid { get => Id; }

		/// <summary>
		/// Read-only alias of Kurzbezeichnung; changing it means setting Kurzbezeichnung.
		/// </summary>
		public string Bezeichnung { get => Kurzbezeichnung; }

		public override string ToString()
		{
			return Anzeige;
		}
	}
}
