using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
	/// <summary>
	/// Eine Datei (Befund, Foto, PDF) der Tabelle DATEN, wie sie beim Datenabgleich als 1_[Gerät]_DAT_[Id].xml reist
	/// </summary>
	[Serializable]
	public class RecordBlobDaten : RecordId
	{
		public string Objekt { get; set; }

		public DateTime? Datum { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Name der Datei im Ordner DAT des Geräts
		/// </summary>
		public string Filename { get; set; }

		public string Extension { get; set; }

		public byte[] Data { get; set; }

		/// <summary>
		/// Columns not listed here go to the base class. Each nullable column maps DBNull to null.
		/// DATA also becomes null when the stored value is not a byte array. Filename is not read
		/// from any column here.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (propName)
			{
				case "OBJEKT":
					Objekt = reader.IsDBNull(index) ? null : reader.GetString(index);
					return true;
				case "DATUM":
					Datum = reader.IsDBNull(index) ? null : reader.GetDateTime(index);
					return true;
				case "NAME":
					Name = reader.IsDBNull(index) ? null : reader.GetString(index);
					return true;
				case "EXTENSION":
					Extension = reader.IsDBNull(index) ? null : reader.GetString(index);
					return true;
				case "DATA":
					Data = reader.IsDBNull(index) ? null : reader.GetValue(index) as byte[];
					return true;
				default:
					return base.LoadProperty(reader, propName, index);
			}
		}
	}
}
