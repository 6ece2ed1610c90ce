/*
 * Holds one party row: unit parts Stiege, Geschoss and Wgsnr, plus person, customer and several
 * numeric fields. DiPartei holds the columns and is wrapped by EPartei, which implements IPartei.
 * Writable properties route through SetPropValue, but Sortwgsnr has no setter and is only filled
 * when LoadProperty reads the row. StiegeGeschossTuer joins the location parts into one
 * slash-separated label, which GetChangeInfo also returns.
 */
using System.Data;

using LorleVel;

using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiPartei : DiId
	{
		[DbProperty]
		public string Objekt { get; set; }
		[DbProperty]
		public string Wgsnr { get; set; }
		[DbProperty]
		public int? Person { get; set; }
		[DbProperty]
		public string Kunde { get; set; }
		[DbProperty]
		public string Stiege { get; set; }
		[DbProperty]
		public string Geschoss { get; set; }
		/// <summary>
		/// Marked ReadOnly in its attribute and exposed on EPartei without a setter, so its value
		/// only ever arrives through LoadProperty.
		/// </summary>
		[DbProperty(ReadOnly = true)]
		public string Sortwgsnr { get; set; }
		[DbProperty]
		public string Outlookid { get; set; }
		[DbProperty]
		public short? Lfdnr { get; set; }
		/// <summary>
		/// Unlike most columns, this attribute names DataBaseTypes.MSSQLServer;
		/// Parteinameaufrechnung carries the same argument.
		/// </summary>
		[DbProperty(DataBaseTypes.MSSQLServer)]
		public bool Kehrkarte { get; set; }
		[DbProperty]
		public int? Lastchangeid { get; set; }
		[DbProperty]
		public string Objekttyp { get; set; }
		[DbProperty]
		public string Freitext { get; set; }
		[DbProperty]
		public int? Gwz1 { get; set; }
		[DbProperty]
		public int? Gwz2 { get; set; }
		[DbProperty]
		public int? Gwz3 { get; set; }
		[DbProperty(DataBaseTypes.MSSQLServer)]
		public bool Parteinameaufrechnung { get; set; }

	}

	public class EPartei : RecordId, IPartei
	{
		private DiPartei ditem;

		/// <summary>
		/// Lazily created on first access; the constructor touches it first, so it exists before
		/// any property is used.
		/// </summary>
		public DiPartei Ditem { get { return ditem ?? (ditem = CreateDataItem() as DiPartei); } }

		protected override DiBase CreateDataItem() { return new DiPartei(); }

		protected override int? IdGetter() { return Ditem.Id; }

		protected override void IdSetter(int? value) { Ditem.Id = value; }

		/// <summary>
		/// Besides forcing Ditem to be created, this sets the two bools to false explicitly,
		/// matching their default.
		/// </summary>
		public EPartei()
		{
			Ditem.Objekt = null;
			Ditem.Wgsnr = null;
			Ditem.Kehrkarte = false;
			Ditem.Parteinameaufrechnung = false;
		}

		public string Objekt
		{
			get { return Ditem.Objekt; }
			set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value); }
		}

		public string Wgsnr
		{
			get { return Ditem.Wgsnr; }
			set { Ditem.Wgsnr = SetPropValue("Wgsnr", Ditem.Wgsnr, value); }
		}

		public int? Person
		{
			get { return Ditem.Person; }
			set { Ditem.Person = SetPropValue("Person", Ditem.Person, value); }
		}

		public string Kunde
		{
			get { return Ditem.Kunde; }
			set { Ditem.Kunde = SetPropValue("Kunde", Ditem.Kunde, value); }
		}

		public string Stiege
		{
			get { return Ditem.Stiege; }
			set { Ditem.Stiege = SetPropValue("Stiege", Ditem.Stiege, value); }
		}

		public string Geschoss
		{
			get { return Ditem.Geschoss; }
			set { Ditem.Geschoss = SetPropValue("Geschoss", Ditem.Geschoss, value); }
		}

		public string Sortwgsnr
		{
			get { return Ditem.Sortwgsnr; }
		}

		public string Outlookid
		{
			get { return Ditem.Outlookid; }
			set { Ditem.Outlookid = SetPropValue("Outlookid", Ditem.Outlookid, value); }
		}

		public short? Lfdnr
		{
			get { return Ditem.Lfdnr; }
			set { Ditem.Lfdnr = SetPropValue("Lfdnr", Ditem.Lfdnr, value); }
		}

		public bool Kehrkarte
		{
			get { return Ditem.Kehrkarte; }
			set { Ditem.Kehrkarte = SetPropValue("Kehrkarte", Ditem.Kehrkarte, value); }
		}

		public int? Lastchangeid
		{
			get { return Ditem.Lastchangeid; }
			set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
		}

		public string Objekttyp
		{
			get { return Ditem.Objekttyp; }
			set { Ditem.Objekttyp = SetPropValue("Objekttyp", Ditem.Objekttyp, value); }
		}

		public string Freitext
		{
			get { return Ditem.Freitext; }
			set { Ditem.Freitext = SetPropValue("Freitext", Ditem.Freitext, value); }
		}

		public int? Gwz1
		{
			get { return Ditem.Gwz1; }
			set { Ditem.Gwz1 = SetPropValue("Gwz1", Ditem.Gwz1, value); }
		}

		public int? Gwz2
		{
			get { return Ditem.Gwz2; }
			set { Ditem.Gwz2 = SetPropValue("Gwz2", Ditem.Gwz2, value); }
		}

		public int? Gwz3
		{
			get { return Ditem.Gwz3; }
			set { Ditem.Gwz3 = SetPropValue("Gwz3", Ditem.Gwz3, value); }
		}

		public bool Parteinameaufrechnung
		{
			get { return Ditem.Parteinameaufrechnung; }
			set { Ditem.Parteinameaufrechnung = SetPropValue("Parteinameaufrechnung", Ditem.Parteinameaufrechnung, value); }
		}

		/// <summary>
		/// Fills Ditem directly from the reader, bypassing SetPropValue. Each column uses the
		/// reader helper for its type (string, int, short or bool), and names not listed go to the
		/// base implementation.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "OBJEKT": Ditem.Objekt = reader.ReadStringValue(index); return true;
				case "WGSNR": Ditem.Wgsnr = reader.ReadStringValue(index); return true;
				case "PERSON": Ditem.Person = reader.ReadIntValue(index); return true;
				case "KUNDE": Ditem.Kunde = reader.ReadStringValue(index); return true;
				case "STIEGE": Ditem.Stiege = reader.ReadStringValue(index); return true;
				case "GESCHOSS": Ditem.Geschoss = reader.ReadStringValue(index); return true;
				case "SORTWGSNR": Ditem.Sortwgsnr = reader.ReadStringValue(index); return true;
				case "OUTLOOKID": Ditem.Outlookid = reader.ReadStringValue(index); return true;
				case "LFDNR": Ditem.Lfdnr = reader.ReadShortValue(index); return true;
				case "KEHRKARTE": Ditem.Kehrkarte = reader.ReadBoolValue(index); return true;
				case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
				case "OBJEKTTYP": Ditem.Objekttyp = reader.ReadStringValue(index); return true;
				case "FREITEXT": Ditem.Freitext = reader.ReadStringValue(index); return true;
				case "GWZ1": Ditem.Gwz1 = reader.ReadIntValue(index); return true;
				case "GWZ2": Ditem.Gwz2 = reader.ReadIntValue(index); return true;
				case "GWZ3": Ditem.Gwz3 = reader.ReadIntValue(index); return true;
				case "PARTEINAMEAUFRECHNUNG": Ditem.Parteinameaufrechnung = reader.ReadBoolValue(index); return true;

				default: return base.LoadProperty(reader, propName, index);
			}
		}

		/// <summary>
		/// Stiege "1", Geschoss "2" and Wgsnr "5" give "1/2/5". Without Stiege the result is "2/5",
		/// and with both Stiege and Geschoss empty it is just "5".
		/// </summary>
		public string StiegeGeschossTuer
		{
			get
			{
				// Only Stiege is checked for emptiness here, so Stiege "1" with a null Geschoss
				// yields "1/" and the final label "1//5" for Wgsnr "5".
				string txt = string.IsNullOrEmpty(Stiege) ? Geschoss : Stiege + "/" + Geschoss;
				if (string.IsNullOrEmpty(txt))
				{
					return Wgsnr;
				}
				else
				{
					return txt + "/" + Wgsnr;
				}
			}
		}

		/// <summary>
		/// Virtual, so a subclass can return other text.
		/// </summary>
		public virtual string GetChangeInfo()
		{
			return StiegeGeschossTuer;
		}
	}
}
