/*
 * Represents one completed-entry record: typed properties backed by a lazily created
 * DiTerminerledigt item, with column loading by upper-case name. It adds value checks for Datum,
 * Jahr and Locked, and a cached start time derived from Datum minus Zeit minutes. Names of the
 * form #name are routed to a StringFeldHandler instead of to a property. After a post on a mobile
 * database, it updates the linked Aufgaben row inside the same transaction.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;
using System.Reflection;

namespace ValreVio
{
    public class ETerminerledigt : RecordId, IStringFeldRecord, IRecChangeInfo, IHasPartei, IRecTerminErledigt, IRecTe, IRecObjekt, ISelectable, ITermin
    {
        private DiTerminerledigt ditem;

        public DiTerminerledigt Ditem { get { return ditem ?? (ditem = CreateDataItem() as DiTerminerledigt); } }

        protected override DiBase CreateDataItem() { return new DiTerminerledigt(); }

         protected override int? IdGetter() { return Ditem.Id; }
        protected override void IdSetter(int? value) { Ditem.Id = value; }
        public ETerminerledigt()
            : base()
        {
            // Defaults are written straight into the item, bypassing SetPropValue. Jahr and
            // Termintyp start at 0, not null.
            Ditem.Objekt = null;
            Ditem.Datum = null;
            Ditem.Jahr = 0;
            Ditem.Termintyp = 0;
        }

		public string Objekt { 
			get { return Ditem.Objekt;}
			// Every property below follows this pattern: it reads the old value from the item and
			// stores what SetPropValue returns.
			set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value, true); }
		}
		public DateTime? Datum { 
			get { return Ditem.Datum;}
			set { Ditem.Datum = SetPropValue("Datum", Ditem.Datum, value, true); }
		}
		public short? Jahr { 
			get { return Ditem.Jahr;}
			set { Ditem.Jahr = SetPropValue("Jahr", Ditem.Jahr, value, true); }
		}
		public string Mitarbeiter { 
			get { return Ditem.Mitarbeiter;}
			set { Ditem.Mitarbeiter = SetPropValue("Mitarbeiter", Ditem.Mitarbeiter, value, true); }
		}
		public short? Zeit { 
			get { return Ditem.Zeit;}
			set { Ditem.Zeit = SetPropValue("Zeit", Ditem.Zeit, value, true); }
		}
		public short? Termintyp { 
			get { return Ditem.Termintyp;}
			set { Ditem.Termintyp = SetPropValue("Termintyp", Ditem.Termintyp, value, true); }
		}
		public int? Statusid { 
			get { return Ditem.Statusid;}
			set { Ditem.Statusid = SetPropValue("Statusid", Ditem.Statusid, value, true); }
		}
		public short? Monat { 
			get { return Ditem.Monat;}
			set { Ditem.Monat = SetPropValue("Monat", Ditem.Monat, value, true); }
		}
		public int? Lastchangeid { 
			get { return Ditem.Lastchangeid;}
			set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); }
		}
		public byte[] Unterschrift { 
			get { return Ditem.Unterschrift;}
			set { Ditem.Unterschrift = SetPropValue("Unterschrift", Ditem.Unterschrift, value, true); }
		}
		public string Bemerkung { 
			get { return Ditem.Bemerkung;}
			set { Ditem.Bemerkung = SetPropValue("Bemerkung", Ditem.Bemerkung, value, true); }
		}
		public int? Referenzid { 
			get { return Ditem.Referenzid;}
			set { Ditem.Referenzid = SetPropValue("Referenzid", Ditem.Referenzid, value, true); }
		}
		public string Locked { 
			get { return Ditem.Locked;}
			set { Ditem.Locked = SetPropValue("Locked", Ditem.Locked, value, true); }
		}
		public string Utext { 
			get { return Ditem.Utext;}
			set { Ditem.Utext = SetPropValue("Utext", Ditem.Utext, value, true); }
		}
		public int? Aufgabenid { 
			get { return Ditem.Aufgabenid;}
			set { Ditem.Aufgabenid = SetPropValue("Aufgabenid", Ditem.Aufgabenid, value, true); }
		}
		public int? Parteiid { 
			get { return Ditem.Parteiid;}
			set { Ditem.Parteiid = SetPropValue("Parteiid", Ditem.Parteiid, value, true); }
		}
		public string Stringfeld { 
			get { return Ditem.Stringfeld;}
			set { Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value, true); }
		}
		public string Bezeichnung { 
			get { return Ditem.Bezeichnung;}
			set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value, true); }
		}
		public string Ztext { 
			get { return Ditem.Ztext;}
			set { Ditem.Ztext = SetPropValue("Ztext", Ditem.Ztext, value, true); }
		}
		public int? Rechid { 
			get { return Ditem.Rechid;}
			set { Ditem.Rechid = SetPropValue("Rechid", Ditem.Rechid, value, true); }
		}
		public string Rechstat { 
			get { return Ditem.Rechstat;}
			set { Ditem.Rechstat = SetPropValue("Rechstat", Ditem.Rechstat, value, true); }
		}
		public short? Archivid { 
			get { return Ditem.Archivid;}
			set { Ditem.Archivid = SetPropValue("Archivid", Ditem.Archivid, value, true); }
		}
		public int? Pdfid { 
			get { return Ditem.Pdfid;}
			set { Ditem.Pdfid = SetPropValue("Pdfid", Ditem.Pdfid, value, true); }
		}
		public byte[] Unterschrift2 { 
			get { return Ditem.Unterschrift2;}
			set { Ditem.Unterschrift2 = SetPropValue("Unterschrift2", Ditem.Unterschrift2, value, true); }
		}
		public byte[] Unterschrift3 { 
			get { return Ditem.Unterschrift3;}
			set { Ditem.Unterschrift3 = SetPropValue("Unterschrift3", Ditem.Unterschrift3, value, true); }
		}
		public double? Longitude { 
			get { return Ditem.Longitude;}
			set { Ditem.Longitude = SetPropValue("Longitude", Ditem.Longitude, value, true); }
		}
		public double? Latitude { 
			get { return Ditem.Latitude;}
			set { Ditem.Latitude = SetPropValue("Latitude", Ditem.Latitude, value, true); }
		}
		public short? Beginzeit { 
			get { return Ditem.Beginzeit;}
			set { Ditem.Beginzeit = SetPropValue("Beginzeit", Ditem.Beginzeit, value, true); }
		}
		public short? Endzeit { 
			get { return Ditem.Endzeit;}
			set { Ditem.Endzeit = SetPropValue("Endzeit", Ditem.Endzeit, value, true); }
		}
		public string Info { 
			get { return Ditem.Info;}
			set { Ditem.Info = SetPropValue("Info", Ditem.Info, value, true); }
		}

		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "OBJEKT":
					Ditem.Objekt = reader.ReadStringValue(index);
					return true;
				case "DATUM":
					// Datum is the only column read with TryGetDateTime. The three Unterschrift
					// columns are read as blobs, and Longitude and Latitude as doubles.
					Ditem.Datum = reader.TryGetDateTime(index);
					return true;
				case "JAHR":
					Ditem.Jahr = reader.ReadShortValue(index);
					return true;
				case "MITARBEITER":
					Ditem.Mitarbeiter = reader.ReadStringValue(index);
					return true;
				case "ZEIT":
					Ditem.Zeit = reader.ReadShortValue(index);
					return true;
				case "TERMINTYP":
					Ditem.Termintyp = reader.ReadShortValue(index);
					return true;
				case "STATUSID":
					Ditem.Statusid = reader.ReadIntValue(index);
					return true;
				case "MONAT":
					Ditem.Monat = reader.ReadShortValue(index);
					return true;
				case "LASTCHANGEID":
					Ditem.Lastchangeid = reader.ReadIntValue(index);
					return true;
				case "UNTERSCHRIFT":
					Ditem.Unterschrift = reader.ReadBlobValue(index);
					return true;
				case "BEMERKUNG":
					Ditem.Bemerkung = reader.ReadStringValue(index);
					return true;
				case "REFERENZID":
					Ditem.Referenzid = reader.ReadIntValue(index);
					return true;
				case "LOCKED":
					Ditem.Locked = reader.ReadStringValue(index);
					return true;
				case "UTEXT":
					Ditem.Utext = reader.ReadStringValue(index);
					return true;
				case "AUFGABENID":
					Ditem.Aufgabenid = reader.ReadIntValue(index);
					return true;
				case "PARTEIID":
					Ditem.Parteiid = reader.ReadIntValue(index);
					return true;
				case "STRINGFELD":
					Ditem.Stringfeld = reader.ReadStringValue(index);
					return true;
				case "BEZEICHNUNG":
					Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;
				case "ZTEXT":
					Ditem.Ztext = reader.ReadStringValue(index);
					return true;
				case "RECHID":
					Ditem.Rechid = reader.ReadIntValue(index);
					return true;
				case "RECHSTAT":
					Ditem.Rechstat = reader.ReadStringValue(index);
					return true;
				case "ARCHIVID":
					Ditem.Archivid = reader.ReadShortValue(index);
					return true;
				case "PDFID":
					Ditem.Pdfid = reader.ReadIntValue(index);
					return true;
				case "UNTERSCHRIFT2":
					Ditem.Unterschrift2 = reader.ReadBlobValue(index);
					return true;
				case "UNTERSCHRIFT3":
					Ditem.Unterschrift3 = reader.ReadBlobValue(index);
					return true;
				case "LONGITUDE":
					Ditem.Longitude = reader.ReadDoubleValue(index);
					return true;
				case "LATITUDE":
					Ditem.Latitude = reader.ReadDoubleValue(index);
					return true;
				case "BEGINZEIT":
					Ditem.Beginzeit = reader.ReadShortValue(index);
					return true;
				case "ENDZEIT":
					Ditem.Endzeit = reader.ReadShortValue(index);
					return true;
				case "INFO":
					Ditem.Info = reader.ReadStringValue(index);
					return true;
				default: return base.LoadProperty(reader, propName, index);
			}
		}

		/// <summary>
		/// A null value passes for every name. Checks that throw, for example Convert.ToDateTime on
		/// an unparsable string, land in the empty catch block and yield false.
		/// </summary>
		protected override bool InternalCheckValue(Object value, String paramName)
		{
			try
			{
				if (value == null) return true;
				// Names are upper-cased first, so "Datum" and "DATUM" take the same branch.
				switch (paramName.ToUpper())
				{
					case "DATUM":
						if (Convert.ToDateTime(value).Year >= 1940)
							 return true;
						break;
					case "JAHR":
						// Convert.ToInt16 throws for values outside the short range, so those
						// values end as false through the catch. Values from 1800 to 2200
						// inclusive pass, so 1799 fails and 1800 passes.
						int i = Convert.ToInt16(value);
						if (i >= 1800 && i <= 2200)
							return true;
						break;
					case "LOCKED":
						// The static Equals compares by value and type, so only the strings "J",
						// "N" and "X" pass. A char such as 'J' does not.
						if (Equals(value, "J"))
							return true;
						if (Equals(value, "N"))
							return true;
						if (Equals(value, "X"))
							return true;
						break;
					default: return base.InternalCheckValue(value, paramName);
				}
			}
			catch (Exception)
			{}
			// Reached through any break or any caught exception.
			return false;
		}


		/// <summary>
		/// Cache for Arbeitsbeginn. Once it is set, the getter returns it without recomputing from
		/// Datum or Zeit.
		/// </summary>
		private DateTime? arbeitsbeginn;
		public DateTime? Arbeitsbeginn
		{
			get
			{
				if (arbeitsbeginn != null)
					return arbeitsbeginn;
				// When Datum or Zeit is null, Datum itself is returned, and nothing is cached.
				if (Datum == null || Zeit == null)
					return Datum;
				// Example: Datum 10:30 with Zeit 45 gives 09:45, which is then cached.
				return (arbeitsbeginn = Datum.Value.AddMinutes(-(Zeit??0)));
			}
			set
			{
				try
				{
					arbeitsbeginn = value;
					if (Datum == null || value == null)
						return;
					// Only the seconds component of Datum is dropped; milliseconds remain.
					// Example: Datum 10:30:40 and a value of 09:45:00 give 10:30:00 minus
					// 09:45:00, which is 45 minutes.
					var elapsed = Datum.Value.AddSeconds(-Datum.Value.Second).Subtract(value.Value).TotalMinutes;
					// Convert.ToInt16 rounds fractional minutes to the nearest whole number. A
					// span that does not fit into a short throws; that exception is swallowed,
					// Zeit keeps its old value, and the cache keeps the new start.
					Zeit = Convert.ToInt16(elapsed);
				}
				catch
				{
				}
			}
		}

		public string GetChangeInfo()
		{
			// A null Datum concatenates as an empty string, which leaves a leading space before
			// Bezeichnung.
			return Datum + " " + Bezeichnung;
		}

		/// <summary>
		/// A plain property: it is not stored in the item and not filled by LoadProperty.
		/// </summary>
		public int? Terminid { get; set; }

		/// <summary>
		/// Alias for the record id, so reading or writing it changes base.Id.
		/// </summary>
		public int? Erledigtid { get { return base.Id; } set { base.Id = value; } }

	    public String Anzeige {
	        get { return GetChangeInfo(); }
	    }

	    private StringFeldHandler fieldHandler;
		/// <summary>
		/// Created on first use and bound to this record; both InternalGetValue and
		/// InternalSetValue go through it for # names.
		/// </summary>
		public StringFeldHandler FieldHandler { get { return fieldHandler ?? (fieldHandler = new StringFeldHandler(this)); } }

        public override bool DoAfterPost(IWorkingDataTransaction trans)
        {
            // The null-conditional chain treats a missing Table or DbInfo as not mobile, so the
            // update is skipped.
            if (Table?.DbInfo?.Mobile==true)
            {
                if (Aufgabenid != null)
                {
					// A null Statusid counts as 0 and therefore still triggers the update; only
					// 102 and 103 skip it.
					if ((Statusid ?? 0)!=102 && (Statusid ?? 0) != 103)
                    {
                        // The SQLite DATE function with a modifier built from the row's Periode
                        // column (for example Periode 3 gives '3 month') moves FaelligBis that
                        // many months past the new LetzteDurchfuehrung.
                        MeldaVex.DBConnection.SqlCommand cmd = new MeldaVex.DBConnection.SqlCommand("UPDATE Aufgaben SET FaelligBis =  DATE(@LetzteDurchfuehrung, Periode || ' month') , LetzteDurchfuehrung = @LetzteDurchfuehrung WHERE ID=@AufgabenId");
                        cmd.Parameters.Add(new SqlParameterData("@LetzteDurchfuehrung", DbType.DateTime));
                        cmd.Parameters.Add(new SqlParameterData("@AufgabenId", DbType.Int32));
                        // Parameters are set by index, so these two assignments must follow the
                        // order of the two Add calls above.
                        cmd.Parameters[0].Value = Datum;
                        cmd.Parameters[1].Value = Aufgabenid;
                        cmd.OmitCommandQueue = true;
                        trans.ExecuteCommand(cmd, false);
                    }
                }
            }

            // The base hook runs after the Aufgaben update, and its result is what this method
            // returns.
            return base.DoAfterPost(trans);
        }

        protected override object InternalGetValue(string paramName, PropertyInfo propertyInfo)
        {
            // The quoted form "#name" strips the quote and hash at the front and the quote at the
            // end. For example, "#ab" wrapped in quotes (5 characters) gives Substring(2, 2),
            // which is ab.
            if (paramName.StartsWith("\"#") && paramName.EndsWith("\""))
                return FieldHandler.GetValue(paramName.Substring(2, paramName.Length - 3));
            if (paramName.StartsWith("#"))
                return FieldHandler.GetValue(paramName.Substring(1));
            return base.InternalGetValue(paramName, propertyInfo);
        }

        protected override void InternalSetValue(string paramName, PropertyInfo propInfo, object value)
        {
            // A null or empty name is ignored, so nothing is stored.
            if (String.IsNullOrEmpty(paramName)) return;
	        // The quoted form is handled in this if; the chain below does not skip it.
	        if (paramName.StartsWith("\"#") && paramName.EndsWith("\""))
	            FieldHandler.SetValue(paramName.Substring(2, paramName.Length - 3), value != null ? value.ToString() : null);
	        // An unquoted #name has the hash removed, and the value is stored as a string, or as
	        // null. Stringfeld is not stored directly: MergeValue combines the current value with
	        // the new one first. Every other name goes to the base setter.
	        if (paramName.StartsWith("#"))
	            FieldHandler.SetValue(paramName.Substring(1), value != null ? value.ToString() : null);
	        else if (paramName == "Stringfeld")
	            base.InternalSetValue(paramName, propInfo, FieldHandler.MergeValue(this.GetValue(paramName), value));
	        else base.InternalSetValue(paramName, propInfo, value);
        }

        /// <summary>
        /// Vonzeit and Biszeit are plain properties, not backed by the item and not read by
        /// LoadProperty.
        /// </summary>
        public short? Vonzeit { get; set; }

        public short? Biszeit { get; set; }
    }
}
