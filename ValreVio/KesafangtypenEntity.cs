/*
 * Maps one table row to an object in two layers: DiKesafangtypen holds the raw column values
 * marked with DbProperty, and EKesafangtypen wraps it and exposes each column as a property. Every
 * wrapper property reads from the single lazily created Ditem and sends writes through
 * SetPropValue before storing the result there. LoadProperty is the read path: it is called per
 * column with the column name and reader index, and names it does not recognise go to the base
 * class. Anzeige builds the display text that ToString returns.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
	/// <summary>
	/// Column values with no logic of their own; EKesafangtypen reads and writes them through its
	/// Ditem property.
	/// </summary>
	public class DiKesafangtypen : DiId
	{
		/// <summary>
		/// Each DbProperty column here has a matching upper-case case label in
		/// EKesafangtypen.LoadProperty, so adding a column means adding both.
		/// </summary>
		[DbProperty]
		public int? Herstellerid { get; set; }

		[DbProperty]
		public short? Kategorieid { get; set; }

		[DbProperty]
		public string Bezeichnung { get; set; }

		[DbProperty]
		public string Bezeichnungb { get; set; }

		[DbProperty]
		public string Bezeichnungc { get; set; }

		[DbProperty]
		public string Klasstemp { get; set; }

		[DbProperty]
		public string Klassdruck { get; set; }

		[DbProperty]
		public string Klasstrockenfeucht { get; set; }

		[DbProperty]
		public string Korrosionswid { get; set; }

		[DbProperty]
		public string Russbrandbest { get; set; }

		[DbProperty]
		public string Konformitaet { get; set; }

		[DbProperty]
		public string Zertgegenstand { get; set; }

		[DbProperty]
		public string Zertgueltig { get; set; }

		[DbProperty]
		public string Zulassung { get; set; }

		[DbProperty]
		public string Zuszulassung { get; set; }

		[DbProperty]
		public string Leista { get; set; }

		[DbProperty]
		public string Leistb { get; set; }

		[DbProperty]
		public string Cezeichen { get; set; }

		[DbProperty]
		public string Zulassunga { get; set; }

		[DbProperty]
		public string Zulassungb { get; set; }

	}

	public class EKesafangtypen : RecordId, IKesa, IRecAnzeige, ISelectable
	{
		/// <summary>
		/// Backing field for Ditem; it stays null until Ditem is first read.
		/// </summary>
		DiKesafangtypen ditem = null;
		/// <summary>
		/// Creates the data item on first use and keeps it, so every property, the id accessors and
		/// LoadProperty share one instance; the constructor's first line triggers this creation for
		/// a new entity.
		/// </summary>
		public DiKesafangtypen Ditem
		{
			get { return ditem ?? (ditem = CreateDataItem() as DiKesafangtypen); }
		}

		/// <summary>
		/// Supplies the concrete data item; Ditem casts this result to DiKesafangtypen, so the two
		/// types must agree.
		/// </summary>
		protected override DiBase CreateDataItem()
		{
			return new DiKesafangtypen();
		}

		/// <summary>
		/// Routes the base class's id into Ditem.Id, so the id sits in the same data item as the
		/// other columns.
		/// </summary>
		protected override int? IdGetter() => Ditem.Id;
		protected override void IdSetter(int? value) { Ditem.Id = value; }

		public EKesafangtypen()
		{
			// Writes straight to Ditem rather than through the Herstellerid property, so
			// SetPropValue is not called for this starting value; a new entity starts with
			// Herstellerid 0 instead of null.
			Ditem.Herstellerid = 0;
		}

		#region Properties

		/// <summary>
		/// Each setter passes the property name, the old value and the new value to SetPropValue
		/// and stores whatever it returns, so that call decides the value finally kept.
		/// </summary>
		public int? Herstellerid { get => Ditem.Herstellerid; set => Ditem.Herstellerid = SetPropValue(nameof(Herstellerid), Ditem.Herstellerid, value); }

		public short? Kategorieid { get => Ditem.Kategorieid; set => Ditem.Kategorieid = SetPropValue(nameof(Kategorieid), Ditem.Kategorieid, value); }

		public string Bezeichnung { get => Ditem.Bezeichnung; set => Ditem.Bezeichnung = SetPropValue(nameof(Bezeichnung), Ditem.Bezeichnung, value); }

		public string Bezeichnungb { get => Ditem.Bezeichnungb; set => Ditem.Bezeichnungb = SetPropValue(nameof(Bezeichnungb), Ditem.Bezeichnungb, value); }

		public string Bezeichnungc { get => Ditem.Bezeichnungc; set => Ditem.Bezeichnungc = SetPropValue(nameof(Bezeichnungc), Ditem.Bezeichnungc, value); }

		public string Klasstemp { get => Ditem.Klasstemp; set => Ditem.Klasstemp = SetPropValue(nameof(Klasstemp), Ditem.Klasstemp, value); }

		public string Klassdruck { get => Ditem.Klassdruck; set => Ditem.Klassdruck = SetPropValue(nameof(Klassdruck), Ditem.Klassdruck, value); }

		public string Klasstrockenfeucht { get => Ditem.Klasstrockenfeucht; set => Ditem.Klasstrockenfeucht = SetPropValue(nameof(Klasstrockenfeucht), Ditem.Klasstrockenfeucht, value); }

		public string Korrosionswid { get => Ditem.Korrosionswid; set => Ditem.Korrosionswid = SetPropValue(nameof(Korrosionswid), Ditem.Korrosionswid, value); }

		public string Russbrandbest { get => Ditem.Russbrandbest; set => Ditem.Russbrandbest = SetPropValue(nameof(Russbrandbest), Ditem.Russbrandbest, value); }

		public string Konformitaet { get => Ditem.Konformitaet; set => Ditem.Konformitaet = SetPropValue(nameof(Konformitaet), Ditem.Konformitaet, value); }

		public string Zertgegenstand { get => Ditem.Zertgegenstand; set => Ditem.Zertgegenstand = SetPropValue(nameof(Zertgegenstand), Ditem.Zertgegenstand, value); }

		public string Zertgueltig { get => Ditem.Zertgueltig; set => Ditem.Zertgueltig = SetPropValue(nameof(Zertgueltig), Ditem.Zertgueltig, value); }

		public string Zulassung { get => Ditem.Zulassung; set => Ditem.Zulassung = SetPropValue(nameof(Zulassung), Ditem.Zulassung, value); }

		public string Zuszulassung { get => Ditem.Zuszulassung; set => Ditem.Zuszulassung = SetPropValue(nameof(Zuszulassung), Ditem.Zuszulassung, value); }

		public string Leista { get => Ditem.Leista; set => Ditem.Leista = SetPropValue(nameof(Leista), Ditem.Leista, value); }

		public string Leistb { get => Ditem.Leistb; set => Ditem.Leistb = SetPropValue(nameof(Leistb), Ditem.Leistb, value); }

		public string Cezeichen { get => Ditem.Cezeichen; set => Ditem.Cezeichen = SetPropValue(nameof(Cezeichen), Ditem.Cezeichen, value); }

		public string Zulassunga { get => Ditem.Zulassunga; set => Ditem.Zulassunga = SetPropValue(nameof(Zulassunga), Ditem.Zulassunga, value); }

		public string Zulassungb { get => Ditem.Zulassungb; set => Ditem.Zulassungb = SetPropValue(nameof(Zulassungb), Ditem.Zulassungb, value); }

		#endregion

		/// <summary>
		/// The result of CheckPrefix(propName) is compared with the upper-case column names. On a
		/// match, the value is stored with the reader helper for the column's type (int, short or
		/// string) and the method returns true.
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
				case "BEZEICHNUNGB":
					Ditem.Bezeichnungb = reader.ReadStringValue(index);
					return true;
				case "BEZEICHNUNGC":
					Ditem.Bezeichnungc = reader.ReadStringValue(index);
					return true;
				case "KLASSTEMP":
					Ditem.Klasstemp = reader.ReadStringValue(index);
					return true;
				case "KLASSDRUCK":
					Ditem.Klassdruck = reader.ReadStringValue(index);
					return true;
				case "KLASSTROCKENFEUCHT":
					Ditem.Klasstrockenfeucht = reader.ReadStringValue(index);
					return true;
				case "KORROSIONSWID":
					Ditem.Korrosionswid = reader.ReadStringValue(index);
					return true;
				case "RUSSBRANDBEST":
					Ditem.Russbrandbest = reader.ReadStringValue(index);
					return true;
				case "KONFORMITAET":
					Ditem.Konformitaet = reader.ReadStringValue(index);
					return true;
				case "ZERTGEGENSTAND":
					Ditem.Zertgegenstand = reader.ReadStringValue(index);
					return true;
				case "ZERTGUELTIG":
					Ditem.Zertgueltig = reader.ReadStringValue(index);
					return true;
				case "ZULASSUNG":
					Ditem.Zulassung = reader.ReadStringValue(index);
					return true;
				case "ZUSZULASSUNG":
					Ditem.Zuszulassung = reader.ReadStringValue(index);
					return true;
				case "LEISTA":
					Ditem.Leista = reader.ReadStringValue(index);
					return true;
				case "LEISTB":
					Ditem.Leistb = reader.ReadStringValue(index);
					return true;
				case "CEZEICHEN":
					Ditem.Cezeichen = reader.ReadStringValue(index);
					return true;
				case "ZULASSUNGA":
					Ditem.Zulassunga = reader.ReadStringValue(index);
					return true;
				case "ZULASSUNGB":
					Ditem.Zulassungb = reader.ReadStringValue(index);
					return true;
			}
			// Names not listed above are passed to the base class, and its result is returned.
			return base.LoadProperty(reader, propName, index);
		}

		/// <summary>
		/// Joins six text columns with single spaces. Null parts become empty strings, so with only
		/// Bezeichnung "A" set the result is "A" followed by five spaces.
		/// </summary>
		public string Anzeige { get => Bezeichnung + " " + Bezeichnungb + " " + Bezeichnungc + " " + Klasstemp + " " + Klassdruck + " " + Klasstrockenfeucht; }

		/// <summary>
		/// Returns the same text as Anzeige.
		/// </summary>
		public override string ToString()
		{
			return Anzeige;
		}
	}
}
