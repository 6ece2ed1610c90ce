using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
	/// <summary>
	/// PDF service object
	/// </summary>
	[Serializable]
	public class RecordEpenPdf : RecordId
	{
		/// <summary>
		/// PDF data for printing
		/// </summary>
		public byte[] Pdf
		{
			get;set;
		}

		/// <summary>
		/// List of additional information about the respective parts to print
		/// </summary>
		public RecordList<RecordEpenDaten> Epen
		{
			get;set;
		}

		/// <summary>
		/// Only the PDF column is read here. Epen is never set by this method and must be assigned
		/// separately.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (propName)
			{
				case "PDF":
                    // Pdf stays null both for a DB null and for a value that is not a byte array.
                    Pdf = reader.IsDBNull(index) ? null : reader.GetValue(index) as byte[];
					return true;
				default:
					return base.LoadProperty(reader, propName, index);
			}
		}
	}
}
