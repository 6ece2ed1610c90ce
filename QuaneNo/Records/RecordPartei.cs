/*
 * Extends RecPerson with a party's customer, location, running number, type, person link, card
 * flag and object. Setters skip equal values and let the base Changed hook reject a change.
 * LoadProperty fills fields directly from matching columns. The IRecKennung members map the record
 * to an id (-1 when missing), a short code from Lfdnr and a long name from Titelname.
 * GetChangeInfo and Anzeige both produce the location followed by Titelname.
 */
using System;
using System.Text;
using LorleVel;
using System.Data;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public class RecordPartei : RecPerson, IRecKennung, IRecObjekt
    {

		private string 		kunde;
		private string 		stiege;
		private string 		geschoss;
		private string 		wgsnr;
		private short?		lfdnr;
		private string 		objekttyp;
		private int?		person;
		private bool 		kehrkarte;
		private string 		objekt;

		public	string		Kunde
		{
			get { return kunde;  }
			set {
				if (MhFunctions.IsEqual(kunde, value))
					return;
				if (!Changed("Kunde", value, System.Data.DbType.String))
					return;
				kunde = value;
			}
		}

		public	string		Stiege
		{
			get { return stiege;  }
			set {
				if (MhFunctions.IsEqual(stiege, value))
					return;
				if (!Changed("Stiege", value, System.Data.DbType.String))
					return;
				stiege = value;
			}
		}

		public	string		Geschoss
		{
			get { return geschoss;  }
			set {
				if (MhFunctions.IsEqual(geschoss, value))
					return;
				if (!Changed("Geschoss", value, System.Data.DbType.String))
					return;
				geschoss = value;
			}
		}

		public	string		Wgsnr
		{
			get { return wgsnr;  }
			set {
				if (MhFunctions.IsEqual(wgsnr, value))
					return;
				if (!Changed("Wgsnr", value, System.Data.DbType.String))
					return;
				wgsnr = value;
			}
		}

		public	short?		Lfdnr
		{
			get { return lfdnr;  }
			set {
				if (MhFunctions.IsEqual(lfdnr, value))
					return;
				if (!Changed("Lfdnr", value, System.Data.DbType.Int16))
					return;
				lfdnr = value;
			}
		}

		public	string		Objekttyp
		{
			get { return objekttyp;  }
			set {
				if (MhFunctions.IsEqual(objekttyp, value))
					return;
				if (!Changed("Objekttyp", value, System.Data.DbType.String))
					return;
				objekttyp = value;
			}
		}

		public	int?		Person
		{
			get { return person;  }
			set {
				if (MhFunctions.IsEqual(person, value))
					return;
				if (!Changed("Person", value, System.Data.DbType.Int32))
					return;
				person = value;
			}
		}

		public	bool		Kehrkarte
		{
			get { return kehrkarte;  }
			set {
				if (MhFunctions.IsEqual(kehrkarte, value))
					return;
				if (!Changed("Kehrkarte", value, System.Data.DbType.Boolean))
					return;
				kehrkarte = value;
			}
		}
		
		public	string		StrKehrkarte
		{
			get 
			{
				// Returns "Kehrkarte" when the flag is set and an empty string otherwise.
				if (Kehrkarte)
					return "Kehrkarte";
				return "";
			}
		}
		
		public	string		StiegeGeschossTuer
		{
			get 
			{
				// Unlike RecordObjekt, all three parts are always joined with slashes unless every
				// part is empty. An empty Stiege with Geschoss "3" and Wgsnr "7" gives "/3/7".
				// Trim removes only outer whitespace, not slashes.
				if  (
				    	(String.IsNullOrEmpty(stiege))
				    &&	(String.IsNullOrEmpty(geschoss))
				    &&	(String.IsNullOrEmpty(wgsnr))
				    )
				{
					return "";
				}
				return (stiege + "/" + geschoss + "/" + wgsnr).Trim();
			}
		}

		public	string		Objekt
		{
			get { return objekt;  }
			set {
				if (MhFunctions.IsEqual(objekt, value))
					return;
				if (!Changed("Objekt", value, System.Data.DbType.String))
					return;
				objekt = value;
			}
		}
		
		public override string GetChangeInfo()
		{
			// With no location the result still starts with a single space before Titelname.
			return StiegeGeschossTuer + " " + Titelname;
		}

		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (propName)
			{
				case "OBJEKT":
					// Read with GetString, so no empty-string default applies to a null OBJEKT
					// column.
					objekt = reader.GetString(index);
					return true;
				case "KUNDE":
					kunde = reader.ReadStringValue(index, "");
					return true;
				case "STIEGE":
					stiege = reader.ReadStringValue(index, "");
					return true;
				case "GESCHOSS":
					geschoss = reader.ReadStringValue(index, "");
					return true;
				case "WGSNR":
					wgsnr = reader.ReadStringValue(index, "");
					return true;
				case "LFDNR":
					lfdnr = reader.ReadShortValue(index);
					return true;
				case "OBJEKTTYP":
					objekttyp = reader.ReadStringValue(index, "");
					return true;
				case "PERSON":
					person = reader.ReadIntValue(index);
					return true;
				case "KEHRKARTE":
					// KEHRKARTE is read through ReadBoolValue into the non-nullable flag.
					kehrkarte = reader.ReadBoolValue(index);
					return true;
			}
			return base.LoadProperty(reader, propName, index);
		}

        public override object GetKey()
        {
            return Id;
        }

        public override object GetName()
        {
            return Titelname;
        }

        public int RecId()
        {
            // A record whose Id is still null reports -1.
            return Id.GetValueOrDefault(-1);
        }

        public string Kurz()
        {
            // A null Lfdnr gives an empty string, because Nullable.ToString returns "" when there
            // is no value.
            return Lfdnr.ToString();
        }

        public string Lang()
        {
            return Titelname;
        }
		
		public string Anzeige
		{
			// Anzeige returns the same text as GetChangeInfo.
			get
			{
				return GetChangeInfo();
			}
		}
	}
}
