/*
 * Maps a name/value pair ("Name", "Wert") onto an entity. DiOptions holds the database columns,
 * and EOptions wraps it. Writes go through SetPropValue, and reads from a data reader go through
 * LoadProperty.
 */
using System.Data;

using LorleVel;

using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiOptions : DiId
	{
		[DbProperty]
		public string Name { get; set; }
		[DbProperty]
		public string Wert { get; set; }
	}

	public class EOptions : RecordId
	{
		private DiOptions ditem;

		/// <summary>
		/// Created lazily on first access, so the constructor's first use already allocates it;
		/// "as" would leave it null if CreateDataItem returned another type.
		/// </summary>
		public DiOptions Ditem { get { return ditem ?? (ditem = CreateDataItem() as DiOptions); } }

		protected override DiBase CreateDataItem() { return new DiOptions(); }

		protected override int? IdGetter() { return Ditem.Id; }

		protected override void IdSetter(int? value) { Ditem.Id = value; }

		public EOptions()
		{
			Ditem.Name = null;
		}

		public string Name
		{
			get { return Ditem.Name; }
			set { Ditem.Name = SetPropValue("Name", Ditem.Name, value); }
		}

		public string Wert
		{
			get { return Ditem.Wert; }
			set { Ditem.Wert = SetPropValue("Wert", Ditem.Wert, value); }
		}

		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "NAME": Ditem.Name = reader.ReadStringValue(index); return true;
				case "WERT": Ditem.Wert = reader.ReadStringValue(index); return true;

				default: return base.LoadProperty(reader, propName, index);
			}
		}
	}
}
