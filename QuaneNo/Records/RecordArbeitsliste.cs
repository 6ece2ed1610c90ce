namespace QuaneNo.Records {
	using System;
	using System.Data;

	using LorleVel;

	/// <summary>
	/// Eintrag der Arbeitsliste: ein Termin oder ein Objekt einer Liste (Tagesliste, Kehrliste nach Objekt,
	/// Kehrbuch, Route, Strasse, Objektpool, Erledigtliste), mit den Parteien eines Objekts als Untereinträgen
	/// </summary>
	public class RecordArbeitsliste : RecordListe {
		private string bezeichnung;
		private string text;
		private string freitext;
		private string suchcode;
		private string hk;
		private string routenname;
		private short? termintyp;
		private short? vonzeit;
		private short? biszeit;
		private int? farbe;
		private int? farbeErledigt;
		private int? poolid;
		private string stiege;
		private string geschoss;
		private string wgsNr;
		private int? lfdnr;

		#region Termin
		public string Bezeichnung {
			get { return this.bezeichnung; }
			set { this.bezeichnung = this.SetPropValue("Bezeichnung", this.bezeichnung, value); }
		}

		public string Text {
			get { return this.text; }
			set { this.text = this.SetPropValue("Text", this.text, value); }
		}

		public short? Termintyp {
			get { return this.termintyp; }
			set { this.termintyp = this.SetPropValue("Termintyp", this.termintyp, value); }
		}

		public short? Vonzeit {
			get { return this.vonzeit; }
			set { this.vonzeit = this.SetPropValue("Vonzeit", this.vonzeit, value); }
		}

		public short? Biszeit {
			get { return this.biszeit; }
			set { this.biszeit = this.SetPropValue("Biszeit", this.biszeit, value); }
		}

		/// <summary>
		/// Der Termin wurde zu einem Objekt einer Objektliste dazugeladen
		/// </summary>
		public bool TerminDazugeladen { get; set; }

		public string TerminBezeichnung {
			get { return this.Bezeichnung?.Trim(); }
		}

		public bool HatUhrzeit {
			// Null and 0 both mean no time.
			get { return this.Vonzeit.GetValueOrDefault() > 0 || this.Biszeit.GetValueOrDefault() > 0; }
		}

		/// <summary>
		/// Datum des Termins mit Uhrzeit (fixe Zeit oder Zeitraum von-bis)
		/// </summary>
		public string ZeitString {
			get {
				if (this.Datum == null) {
					return "";
				}
				string s = this.Datum.Value.ToString("ddd dd.MM.");
				// A time inside Datum takes precedence over Vonzeit and Biszeit.
				if (this.Datum.Value.TimeOfDay.Ticks > 0) {
					return s + this.Datum.Value.ToString(" HH:mm");
				}
				if (this.HatUhrzeit) {
					// A missing Biszeit leaves the end blank, e.g. "Mo 03.06. 08:30-".
					return s + " " + Uhrzeit(this.Vonzeit) + "-" + Uhrzeit(this.Biszeit);
				}
				return s;
			}
		}

		/// <summary>
		/// zeit is HHMM as a number: 830 becomes "0830", then "08:30". Values above 9999 give five
		/// digits and split wrongly.
		/// </summary>
		private static string Uhrzeit(short? zeit) {
			if (zeit == null) {
				return "";
			}
			string val = zeit.Value.ToString("0000");
			return val.Substring(0, 2) + ":" + val.Substring(2, 2);
		}
		#endregion

		#region Objekt
		public string Freitext {
			get { return this.freitext; }
		}

		public string Suchcode {
			get { return this.suchcode; }
		}

		public string Routenname {
			get { return this.routenname; }
		}

		public bool IstHk {
			// Only exactly "J" counts; null or "j" give false.
			get { return "J".Equals(this.hk); }
		}

		/// <summary>
		/// Objektpool, in dem das Objekt steht (z.B. Resteliste)
		/// </summary>
		public int? Poolid {
			get { return this.poolid; }
			set { this.poolid = value; }
		}

		/// <summary>
		/// Text des Termins, sonst der Freitext des Objekts
		/// </summary>
		public string AnzeigeText {
			get { return string.IsNullOrEmpty(this.Text) ? this.Freitext : this.Text; }
		}

		/// <summary>
		/// Farbe des Termintyps (erledigt in ihrer eigenen Farbe), sonst die Kennfarbe des Objekts
		/// </summary>
		public int? FarbAnzeige {
			get {
				// The done colour applies only when the Termin is done and the type has such a
				// colour.
				if (this.Erledigtid != null && this.farbeErledigt != null) {
					return this.farbeErledigt;
				}
				return this.farbe ?? this.Kennfarbe;
			}
		}

		public string AnzeigeObjNr {
			// The Partei's lfdnr is appended only for sub entries, e.g. "A12/3".
			get { return this.IstSubTermin && this.lfdnr != null ? this.Objekt + "/" + this.lfdnr : this.Objekt; }
		}

		/// <summary>
		/// Lage der Partei bei Untereinträgen, sonst der Suchcode des Objekts
		/// </summary>
		public string ZusatzInfo {
			get {
				if (!this.IstSubTermin) {
					return this.Suchcode;
				}
				// Stiege "2", Geschoss "3" and Top "12" give "Stiege 2 Geschoss 3 Top 12"; Trim
				// removes the trailing space.
				string lage = (string.IsNullOrEmpty(this.stiege) ? "" : "Stiege " + this.stiege + " ")
					+ (string.IsNullOrEmpty(this.geschoss) ? "" : "Geschoss " + this.geschoss + " ")
					+ (string.IsNullOrEmpty(this.wgsNr) ? "" : "Top " + this.wgsNr);
				return lage.Trim();
			}
		}

		/// <summary>
		/// Schlüssel des Eintrags in der Liste: Objekt, Termin und Partei
		/// </summary>
		public string Hash {
			// Null parts turn into empty text, e.g. "A12|17|" for an entry without Partei.
			get { return this.Objekt + "|" + this.TerminId + "|" + this.Parteiid; }
		}
		#endregion

		public override bool LoadProperty(IDataReader reader, string propName, int index) {
			switch (propName) {
				case "BEZEICHNUNG":
					this.bezeichnung = reader.ReadStringValue(index);
					break;
				case "TEXT":
				// TEXT and UTEXT fill the same field, so whichever column comes later wins.
				case "UTEXT":
					this.text = reader.ReadStringValue(index);
					break;
				case "FREITEXT":
					this.freitext = reader.ReadStringValue(index);
					break;
				case "SUCHCODE":
					this.suchcode = reader.ReadStringValue(index);
					break;
				case "HK":
					this.hk = reader.ReadStringValue(index);
					break;
				case "ROUTENNAME":
					this.routenname = reader.ReadStringValue(index);
					break;
				case "TERMINTYP":
					this.termintyp = reader.ReadShortValue(index);
					break;
				case "VONZEIT":
					this.vonzeit = reader.ReadShortValue(index);
					break;
				case "BISZEIT":
					this.biszeit = reader.ReadShortValue(index);
					break;
				case "FARBE":
					this.farbe = reader.ReadIntValue(index);
					break;
				case "FARBEERLEDIGT":
					this.farbeErledigt = reader.ReadIntValue(index);
					break;
				case "POOLID":
					this.poolid = reader.ReadIntValue(index);
					break;
				case "STIEGE":
					this.stiege = reader.ReadStringValue(index);
					break;
				case "GESCHOSS":
					this.geschoss = reader.ReadStringValue(index);
					break;
				case "WGSNR":
					this.wgsNr = reader.ReadStringValue(index);
					break;
				case "LFDNR":
					this.lfdnr = reader.ReadIntValue(index);
					break;
				default:
					return base.LoadProperty(reader, propName, index);
			}
			return true;
		}
	}
}
