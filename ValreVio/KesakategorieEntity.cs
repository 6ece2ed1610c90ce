/*
 * Pairs a one-column data item holding Bezeichnung with an entity that exposes it through the
 * lazily created Ditem. The entity loads the value from a reader when the column name resolves to
 * BEZEICHNUNG and leaves other names to the base class.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiKesakategorie : DiId
	{
		[DbProperty]
		public string Bezeichnung { get; set; }
	}

	/// <summary>
	/// Unlike the other entities here, it implements no extra interfaces and defines neither
	/// Anzeige nor ToString.
	/// </summary>
	public class EKesakategorie : RecordId
	{
		DiKesakategorie ditem = null;
		public DiKesakategorie Ditem
		{
			get { return ditem ?? (ditem = CreateDataItem() as DiKesakategorie); }
		}

		protected override DiBase CreateDataItem()
		{
			return new DiKesakategorie();
		}

		protected override int? IdGetter() => Ditem.Id;
		protected override void IdSetter(int? value) { Ditem.Id = value; }

		public EKesakategorie()
		{
		}

		#region Properties

		public string Bezeichnung { get => Ditem.Bezeichnung; set => Ditem.Bezeichnung = SetPropValue(nameof(Bezeichnung), Ditem.Bezeichnung, value); }

		#endregion

		public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "BEZEICHNUNG":
					Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;
			}
			return base.LoadProperty(reader, propName, index);
		}
	}
}
