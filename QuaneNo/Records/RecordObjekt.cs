/*
 * Holds an object record's search, note, scheduling, route, location and billing values on top of
 * RecordObjektBase. LoadProperty maps upper-case column names to fields and writes them directly,
 * so loading never passes through the setters' change checks. Public setters use one of two
 * routes: an equality test followed by the base Changed hook, or SetPropValue. Several read-only
 * properties build display strings from the loaded values: Wunschzeit, LetzteKehrungStr and
 * StiegeGeschossTuer.
 */
using System;
using System.Text;
using LorleVel;
using System.Data;


namespace QuaneNo.Records
{
    public class RecordObjekt : RecordObjektBase, IRecObjektPreis, MeldaVex.DBConnection.IRecObjekt
    {
		/// <summary>
		/// Backing fields are written directly by LoadProperty. Messung, Mitarbeiter, abrMonat,
		/// objGebMonat, modus and pauschalbetrag have no setter, so loading is the only way they
		/// get a value.
		/// </summary>
		private string suchfeld;
		private string suchcode;
		private string freitext;
		private string vereinbarung;
		private string mitarbeiternotiz;
		private string objekttyp;
		private short? vonzeit;
		private short? biszeit;
		private short? wunschtag;
		private short? hk;
		private short? lfdnr;
		private string wgsnr;
		private string stiege;
		private string geschoss;
		private int? route;
		private string routekurz;
		private string routenname;
		private int bewohner;
		private DateTime? messung;
		private string mitarbeiter;
		private short abrMonat;
		private short objGebMonat;
		private short modus;
		private float? pauschalbetrag;
		private short firma;
		private short preisklasse;
		
		public	string		Suchfeld
		{
			get { return suchfeld;  }
			// Equal values return early. Otherwise Changed receives the name, new value and
			// DbType. When it returns false, the field keeps its old value. The same pattern
			// repeats in the setters below.
			set {
				if (MhFunctions.IsEqual(suchfeld, value))
					return;
				if (!Changed("Suchfeld", value, System.Data.DbType.String))
					return;
				suchfeld = value;
			}
		}

		public	string		Suchcode
		{
			get { return suchcode;  }
			set {
				if (MhFunctions.IsEqual(suchcode, value))
					return;
				if (!Changed("Suchcode", value, System.Data.DbType.String))
					return;
				suchcode = value;
			}
		}

		public	string		Freitext
		{
			get { return freitext;  }
			set {
				if (MhFunctions.IsEqual(freitext, value))
					return;
				if (!Changed("Freitext", value, System.Data.DbType.String))
					return;
				freitext = value;
			}
		}

		public	string		Vereinbarung
		{
			get { return vereinbarung;  }
			set {
				if (MhFunctions.IsEqual(vereinbarung, value))
					return;
				if (!Changed("Vereinbarung", value, System.Data.DbType.String))
					return;
				vereinbarung = value;
			}
		}

		public	string		Mitarbeiternotiz
		{
			get { return mitarbeiternotiz;  }
			set {
				if (MhFunctions.IsEqual(mitarbeiternotiz, value))
					return;
				if (!Changed("Mitarbeiternotiz", value, System.Data.DbType.String))
					return;
				mitarbeiternotiz = value;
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

		public	short?		Vonzeit
		{
			get { return vonzeit;  }
			set {
				if (MhFunctions.IsEqual(vonzeit, value))
					return;
				if (!Changed("Vonzeit", value, System.Data.DbType.Int16))
					return;
				vonzeit = value;
			}
		}

		public	short?		Biszeit
		{
			get { return biszeit;  }
			set {
				if (MhFunctions.IsEqual(biszeit, value))
					return;
				if (!Changed("Biszeit", value, System.Data.DbType.Int16))
					return;
				biszeit = value;
			}
		}

		public	short?		Wunschtag
		{
			get { return wunschtag;  }
			set {
				if (MhFunctions.IsEqual(wunschtag, value))
					return;
				if (!Changed("Wunschtag", value, System.Data.DbType.Int16))
					return;
				wunschtag = value;
			}
		}

		public	short?		Hk
		{
			get { return hk;  }
			set {
				if (MhFunctions.IsEqual(hk, value))
					return;
				if (!Changed("Hk", value, System.Data.DbType.Int16))
					return;
				hk = value;
			}
		}

		public	short?		Lfdnr
		{
			get { return lfdnr; }
			// Here SetPropValue gets the name, the old value and the new value, and its return
			// value is stored. The base method therefore decides what the field ends up holding.
			set { lfdnr = SetPropValue("Lfdnr", lfdnr, value); }
		}

		public	string		Wgsnr
		{
			get { return wgsnr; }
			set { wgsnr = SetPropValue("Wgsnr", wgsnr, value); }
		}

		public	string		Stiege
		{
			get { return stiege; }
			set { stiege = SetPropValue("Stiege", stiege, value); }
		}

		public	string		Geschoss
		{
			get { return geschoss; }
			set { geschoss = SetPropValue("Geschoss", geschoss, value); }
		}
		
		public	string		Wunschzeit
		{
			// Vonzeit and Biszeit are read as four-digit hhmm numbers. For example, 830 is padded
			// to "0830" and gives "von 08:30"; with Biszeit 1700 the result is "von 08:30 bis
			// 17:00". With only Biszeit set, the result starts with a space: " bis 17:00". With
			// neither set, the result is empty.
			get
			{
				string res = "";
				if (Vonzeit != null)
				{
					string val = Vonzeit.Value.ToString("0000");
					res = "von " + val.Substring(0, 2) +":"+val.Substring(2, 2);
				}
				if (Biszeit != null)
				{
					string val = Biszeit.Value.ToString("0000");
					res = res + " bis " + val.Substring(0, 2) +":"+val.Substring(2, 2);
				}
				return res;
			}
		}

		public	int?		Route
		{
			get { return route;  }
			set {
				if (MhFunctions.IsEqual(route, value))
					return;
				if (!Changed("Route", value, System.Data.DbType.Int32))
					return;
				route = value;
			}
		}

		public	string		Routekurz
		{
			get { return routekurz;  }
			set {
				if (MhFunctions.IsEqual(routekurz, value))
					return;
				if (!Changed("Routekurz", value, System.Data.DbType.String))
					return;
				routekurz = value;
			}
		}

		public	string		Routenname
		{
			get { return routenname;  }
			set {
				if (MhFunctions.IsEqual(routenname, value))
					return;
				if (!Changed("Routenname", value, System.Data.DbType.String))
					return;
				routenname = value;
			}
		}

		public	int			Bewohner
		{
			get { return bewohner;  }
			set {
				if (MhFunctions.IsEqual(bewohner, value))
					return;
				if (!Changed("Bewohner", value, System.Data.DbType.Int32))
					return;
				bewohner = value;
			}
		}
		
		public	DateTime?	Messung
		{
			get { return messung;  }
		}

		public	string		Mitarbeiter
		{
			get { return mitarbeiter;  }
		}
		
		public	string		LetzteKehrungStr
		{
			// Statusid values 100 to 103 choose a prefix ("KK: ", none, "KV: ", "NZ: ") for
			// Letztekehrung, formatted dd.MM.yyyy. Any other status, including null, returns ten
			// spaces, the same length as a bare date.
			get
			{
				switch (Statusid)
				{
					case 100:
						return "KK: " + Letztekehrung.ToFormatString("dd.MM.yyyy");
					case 101:
						return Letztekehrung.ToFormatString("dd.MM.yyyy");
					case 102:
						return "KV: " + Letztekehrung.ToFormatString("dd.MM.yyyy");
					case 103:
						return "NZ: " + Letztekehrung.ToFormatString("dd.MM.yyyy");
				}
				return "          ";
			}
		}
		
		public	string		StiegeGeschossTuer
		{
			// Stiege "2", Geschoss "3", Wgsnr "7" gives "2/3/7". With an empty Stiege it gives
			// "3/7". With both Stiege and Geschoss empty, Wgsnr is returned alone.
			get
			{
				string et = String.IsNullOrEmpty(Stiege) ? Geschoss : Stiege + "/" + Geschoss;
				if (!String.IsNullOrEmpty(et))
					return et + "/" + Wgsnr;
				return Wgsnr;
			}
		}

		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			// Returns true for each column handled here and otherwise defers to the base class.
			// The case labels must match the reader's column names exactly.
			switch (propName)
			{
				case "SUCHFELD":
					// GetString is used here instead of ReadStringValue, so no empty-string
					// default applies to a database null.
					suchfeld = reader.GetString(index);
					return true;
				case "SUCHCODE":
					suchcode = reader.ReadStringValue(index, "");
					return true;
				case "FREITEXT":
					freitext = reader.ReadStringValue(index, "");
					return true;
				case "VEREINBARUNG":
					vereinbarung = reader.ReadStringValue(index, "");
					return true;
				case "MITARBEITERNOTIZ":
					mitarbeiternotiz = reader.ReadStringValue(index, "");
					return true;
				case "OBJEKTTYP":
					objekttyp = reader.ReadStringValue(index, "");
					return true;
				case "FIRMA":
					// FIRMA and PREISKLASSE use plain GetInt16 with no null fallback, unlike the
					// month and mode columns further down, which default to 0.
					firma = reader.GetInt16(index);
					return true;
				case "PREISKLASSE":
					preisklasse = reader.GetInt16(index);
					return true;
				case "VONZEIT":
					// ReadShortValue without a default keeps these nullable fields null when the
					// column is null.
					vonzeit = reader.ReadShortValue(index);
					return true;
				case "BISZEIT":
					biszeit = reader.ReadShortValue(index);
					return true;
				case "WUNSCHTAG":
					wunschtag = reader.ReadShortValue(index);
					return true;
				case "HK":
					hk = reader.ReadShortValue(index);
					return true;
				case "ROUTE":
					route = reader.ReadIntValue(index);
					return true;
				case "ROUTEKURZ":
					routekurz = reader.ReadStringValue(index, "");
					return true;
				case "ROUTENNAME":
					routenname = reader.ReadStringValue(index, "");
					return true;
				case "MITARBEITER":
					mitarbeiter = reader.ReadStringValue(index, "");
					return true;
				case "BEWOHNER":
					bewohner = reader.ReadIntValue(index, 0);
					return true;
				case "ABRMONAT":
					abrMonat = reader.ReadShortValue(index, 0);
					return true;
				case "OBJGEBMONAT":
					objGebMonat = reader.ReadShortValue(index, 0);
					return true;
				case "MODUS":
					modus = reader.ReadShortValue(index, 0);
					return true;
				case "OBJGEB":
					// ObjGeb, Rabatt and Saldo are set through their auto-properties with a 0
					// default. Pauschalbetrag is read without a default and stays nullable.
					ObjGeb = reader.ReadFloatValue(index, 0);
					return true;
				case "RABATT":
					Rabatt = reader.ReadFloatValue(index, 0);
					return true;
				case "PAUSCHALBETRAG":
					pauschalbetrag = reader.ReadFloatValue(index);
					return true;
				case "SALDO":
					Saldo = reader.ReadFloatValue(index, 0);
					return true;
				case "MESSUNG":
					messung = reader.TryGetDateTime(index);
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
			}

			return base.LoadProperty(reader, propName, index);
		}

		public string Anzeige
		{
			// Returns the inherited Objekt value unchanged.
			get
			{
				return Objekt;
			}
		}

		public short AbrMonat
		{
			get { return abrMonat; }
		}

		public short ObjGebMonat
		{
			get { return objGebMonat; }
		}

		public short Modus
		{
			get { return modus; }
		}

		public float? Pauschalbetrag
		{
			get { return pauschalbetrag; }
		}

		/// <summary>
		/// These auto-properties skip Changed, so setting them is not reported to the base class.
		/// </summary>
		public float ObjGeb { get; set; }

		public float Rabatt { get; set; }

		public float? Saldo { get; set; }

		public short Preisklasse
		{
			get { return preisklasse;  }
			// Same equality-then-Changed pattern as the string setters, using DbType.Int16.
			set {
				if (MhFunctions.IsEqual(preisklasse, value))
					return;
				if (!Changed("Preisklasse", value, System.Data.DbType.Int16))
					return;
				preisklasse = value;
			}
		}

		public short Firma
		{
			get { return firma;  }
			set {
				if (MhFunctions.IsEqual(firma, value))
					return;
				if (!Changed("Firma", value, System.Data.DbType.Int16))
					return;
				firma = value;
			}
		}
	}
}
