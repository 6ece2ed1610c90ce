/*
 * A tariff record whose Tarifnr, Name, Namekehrbuch and Jahresmodus setters skip equal values and
 * let the base Changed hook veto a change. LoadProperty fills the fields straight from columns,
 * which is the only way Formular gets a value. The IRecKennung methods and ToString expose Tarifnr
 * as the short code and Name as the long text.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
	public class RecordTarif : RecordId, IRecKennung
	{
		private string			tarifnr;
		private string			name;
		private string			namekehrbuch;
		private short 			jahresmodus;
		private string			formular;
		
		public	string		Tarifnr
		{
			get { return tarifnr;  }
			set {
				if (MhFunctions.IsEqual(tarifnr, value))
					return;
				if (!Changed("Tarifnr", value, System.Data.DbType.String))
					return;
				tarifnr = value;
			}
		}

		public	string		Name
		{
			get { return name;  }
			set {
				if (MhFunctions.IsEqual(name, value))
					return;
				if (!Changed("Name", value, System.Data.DbType.String))
					return;
				name = value;
			}
		}

		public	string		Namekehrbuch
		{
			get { return namekehrbuch;  }
			set {
				if (MhFunctions.IsEqual(namekehrbuch, value))
					return;
				if (!Changed("Namekehrbuch", value, System.Data.DbType.String))
					return;
				namekehrbuch = value;
			}
		}

		public	short		Jahresmodus
		{
			get { return jahresmodus;  }
			set {
				if (MhFunctions.IsEqual(jahresmodus, value))
					return;
				if (!Changed("Jahresmodus", value, System.Data.DbType.Int16))
					return;
				jahresmodus = value;
			}
		}

		public string Formular
		{
			get { return formular; }
		}

		public int RecId()
		{
			// A record whose Id is still null reports -1.
			return Id.GetValueOrDefault(-1);
		}

		public string Kurz()
		{
			return Tarifnr;
		}

		public string Lang()
		{
			return Name;
		}

        public override string ToString()
        {
            // ToString returns the tariff number alone, so a null Tarifnr yields null.
            return Tarifnr;
        }

		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (propName)
			{
				case "TARIFNR":
					// TARIFNR and JAHRESMODUS use plain GetString and GetInt16 with no null
					// fallback, unlike the other columns.
					tarifnr = reader.GetString(index);
					return true;
				case "NAME":
					name = reader.ReadStringValue(index, "");
					return true;
				case "NAMEKEHRBUCH":
					namekehrbuch = reader.ReadStringValue(index, "");
					return true;
				case "JAHRESMODUS":
					jahresmodus = reader.GetInt16(index);
					return true;
				case "FORMULAR":
					// Unlike NAME and NAMEKEHRBUCH, a null FORMULAR stays null rather than
					// becoming an empty string.
					formular = reader.ReadStringValue(index, null);
					return true;
			}
			return base.LoadProperty(reader, propName, index);
		}
	}
}
