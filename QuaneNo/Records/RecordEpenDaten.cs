using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
	/// <summary>
	/// PDF ePen daten
	/// </summary>
	[Serializable]
	public class RecordEpenDaten : RecordId
	{
		/// <summary>
		/// Data from DATEN_EPEN_PDF
		/// </summary>
		public int? DatenEpenPdfId
		{
			get;set;
		}

		/// <summary>
		/// Id welche im XML verwendet wird
		/// </summary>
		public string PageId
		{
			get;set;
		}

		/// <summary>
		/// Objekt Nr
		/// </summary>
		public string ObjektNr
		{
			get;set;
		}

		/// <summary>
		/// Datum weche auf der Seite aufgedruckt wird
		/// </summary>
		public DateTime? SeiteDatum
		{
			get;set;
		}

		/// <summary>
		/// Seiten Nr
		/// </summary>
		public short? SeiteNr
		{
			get;set;
		}

		/// <summary>
		/// Eindeutiger Hash der gedruckten Seite
		/// </summary>
		public string MergeHash
		{
			get;set;
		}

		/// <summary>
		/// XML mit Merge Information
		/// </summary>
		public string XmlData
		{
			get;set;
		}

		/// <summary>
		/// PNG Daten der Unterschrift
		/// </summary>
		public byte[] Png
		{
			get;set;
		}
		
		public string Objekt
		{
			get;set;
		}
		
		public int? TerminId
		{
			get;set;
		}

		public DateTime? Datum
		{
			get;set;
		}

		public short? Status
		{
			get;set;
		}

		/// <summary>
		/// Maps one reader column onto a property and returns true when it handled it. Any other
		/// column goes to the base class so inherited columns still load.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (propName)
			{
				case "OBJEKT":
					Objekt = reader.ReadStringValue(index, "");
					return true;
				case "OBJEKT_NR":
					ObjektNr = reader.ReadStringValue(index, "");
					return true;
				case "DATUM":
					Datum = reader.TryGetDateTime(index);
					return true;
				case "SEITE_DATUM":
					SeiteDatum = reader.TryGetDateTime(index);
					return true;
				case "MERGE_HASH":
					MergeHash = reader.ReadStringValue(index, "");
					return true;
				case "DATEN_EPEN_PDF_ID":
					DatenEpenPdfId = reader.ReadIntValue(index);
					return true;
				case "TERMINID":
					TerminId = reader.ReadIntValue(index);
					return true;
				case "STATUS":
					Status = reader.ReadShortValue(index);
					return true;
				case "PAGE_ID":
					PageId = reader.ReadStringValue(index, "");
					return true;
				case "XML":
					// XML keeps null for a DB null, unlike the other string columns here, which
					// fall back to an empty string.
					XmlData = reader.ReadStringValue(index, null);
					return true;
				case "PNG":
                    // Png stays null both for a DB null and for a value that is not a byte array.
                    Png = reader.IsDBNull(index) ? null : reader.GetValue(index) as byte[];
					return true;
			}
			return base.LoadProperty(reader, propName, index);
		}
	}
}
