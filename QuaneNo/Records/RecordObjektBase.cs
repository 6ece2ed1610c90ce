/*
 * Holds the object data shared by list records: texts, status ids, the twelve-character
 * Arbeitsstatus and seven-character Terminstatus flag strings, and seven Letztertermin dates.
 * Public setters go through IsEqual and Changed, so only real, accepted changes are stored, while
 * LoadProperty and RefreshArbeitsstatus write the fields directly. Several LoadProperty cases read
 * fields set by earlier columns, so the query's column order decides the results.
 * AfterLoadedProperties fills a missing month from an external value.
 */
namespace QuaneNo.Records {
	using System;
	using System.Data;

	using LorleVel;
	using ValreVio;
	using MeldaVex.DBConnection;

	using System.Xml.Serialization;

	public partial class RecordObjektBase : RecPerson, IRecMaster {
		private string arbeitsstatus;
		private DateTime? aufnahme;
		private short? jahr;
		private string kehrbuch;
		private string kunde;
		private DateTime? letztekehrung;
		private DateTime? letztertermin1;
		private DateTime? letztertermin2;
		private DateTime? letztertermin3;
		private DateTime? letztertermin4;
		private DateTime? letztertermin5;
		private DateTime? letztertermin6;
		private DateTime? letztertermin7;
		private short monat;
		private string objekt;
		private int? statusid;
		private int? kennfarbe;
		private string terminstatus;
		/// <summary>
		/// Manual template index from SetManuellFaellig, which RecordListe.GetTemplateIndex returns
		/// ahead of all its rules.
		/// </summary>
		private int? tempIndex;
		private DateTime? kehrversuchdatum;
		/// <summary>
		/// Set only while loading OBJSTATUSID.
		/// </summary>
		private bool kehrversuch;
		private int? terminId;
		private int? parteiid;

		/// <summary>
		/// Monat 0 means unknown; MonatsStatus and Faelligkeit treat it as no month.
		/// </summary>
		public RecordObjektBase() {
			this.statusid = null;
			this.monat = 0;
		}

		protected int? TempIndex {
			get { return this.tempIndex; }
		}

		public DateTime? Aufnahme {
			get { return this.aufnahme; }
			set {
				// A value equal to the current one is skipped; otherwise the field changes only if
				// Changed accepts it. The Changed-based setters below follow the same pattern.
				if (!value.IsEqual(this.aufnahme) && this.Changed("Aufnahme", value)) {
					this.aufnahme = value;
				}
			}
		}

		protected DateTime? Kehrversuchdatum {
			get { return this.kehrversuchdatum; }
		}

		public string AnzahlVon {
			get {
				if (string.IsNullOrEmpty(this.arbeitsstatus)) {
					return null;
				}
				// Counts flags of '2' or more as a, and those of '4' or more as n, so
				// "002240000000" gives "1/3". A null or empty status gives null, which AdresseEnh
				// shows as a leading space.
				int n = 0;
				int a = 0;

				foreach (var c in this.arbeitsstatus) {
					if (c >= '2') {
						a++;
						if (c >= '4') {
							n++;
						}
					}
				}
				return n + "/" + a;
			}
		}

		public string AdresseEnh {
			get { return this.AnzahlVon + " " + this.StrAdresse; }
		}

		public string Kehrbuch {
			get { return this.kehrbuch; }
			set {
				if (!value.IsEqual(this.kehrbuch) && this.Changed("Kehrbuch", value)) {
					this.kehrbuch = value;
				}
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Kehrversuch {
			get { return this.kehrversuch; }
		}

		public int? TerminId {
			get { return this.terminId; }
		}

		public string Objekt {
			get { return this.objekt; }
			set {
				if (!value.IsEqual(this.objekt) && this.Changed("Objekt", value)) {
					this.objekt = value;
				}
			}
		}

		public string Kunde {
			get { return this.kunde; }
			set {
				if (!value.IsEqual(this.kunde) && this.Changed("Kunde", value)) {
					this.kunde = value;
				}
			}
		}

		public short? Jahr {
			get { return this.jahr; }
			set {
				this.jahr = this.SetPropValue("Jahr", this.jahr, value);
			}
		}

		public string Arbeitsstatus {
			get { return this.arbeitsstatus; }
			set {
				if (!value.IsEqual(this.arbeitsstatus) && this.Changed("Arbeitsstatus", value)) {
					this.arbeitsstatus = value;
				}
			}
		}

		public string Terminstatus {
			get { return this.terminstatus; }
			set {
				if (!value.IsEqual(this.terminstatus) && this.Changed("Terminstatus", value)) {
					this.terminstatus = value;
				}
			}
		}

		public DateTime? Letztekehrung {
			get { return this.letztekehrung; }
			set {
				if (!value.IsEqual(this.letztekehrung) && this.Changed("Letztekehrung", value)) {
					this.letztekehrung = value;
				}
			}
		}

		public DateTime? Letztertermin1 {
			get { return this.letztertermin1; }
			set {
				if (!value.IsEqual(this.letztertermin1) && this.Changed("Letztertermin1", value)) {
					this.letztertermin1 = value;
				}
			}
		}

		public DateTime? Letztertermin2 {
			get { return this.letztertermin2; }
			set {
				if (!value.IsEqual(this.letztertermin2) && this.Changed("Letztertermin2", value)) {
					this.letztertermin2 = value;
				}
			}
		}

		public DateTime? Letztertermin3 {
			get { return this.letztertermin3; }
			set {
				if (!value.IsEqual(this.letztertermin3) && this.Changed("Letztertermin3", value)) {
					this.letztertermin3 = value;
				}
			}
		}

		public DateTime? Letztertermin4 {
			get { return this.letztertermin4; }
			set {
				if (!value.IsEqual(this.letztertermin4) && this.Changed("Letztertermin4", value)) {
					this.letztertermin4 = value;
				}
			}
		}

		public DateTime? Letztertermin5 {
			get { return this.letztertermin5; }
			set {
				if (!value.IsEqual(this.letztertermin5) && this.Changed("Letztertermin5", value)) {
					this.letztertermin5 = value;
				}
			}
		}

		public DateTime? Letztertermin6 {
			get { return this.letztertermin6; }
			set {
				if (!value.IsEqual(this.letztertermin6) && this.Changed("Letztertermin6", value)) {
					this.letztertermin6 = value;
				}
			}
		}

		public DateTime? Letztertermin7 {
			get { return this.letztertermin7; }
			set {
				if (!value.IsEqual(this.letztertermin7) && this.Changed("Letztertermin7", value)) {
					this.letztertermin7 = value;
				}
			}
		}

		public DateTime? Kehrdatum { get; set; }

		public int? Parteiid {
			get { return this.parteiid; }
		}

		public bool IstSubTermin { get; set; }

		public short Monat {
			get { return this.monat; }
			set {
				if (!value.IsEqual(this.monat) && this.Changed("Monat", value)) {
					this.monat = value;
				}
			}
		}

		public int? Kennfarbe {
			get { return this.kennfarbe; }
			set {
				// Like Statusid, and unlike the other Changed-based setters, this passes an
				// explicit DbType and a false flag to Changed.
				if (!value.IsEqual(this.kennfarbe) && this.Changed("Kennfarbe", value, DbType.Int32, false)) {
					this.kennfarbe = value;
				}
			}
		}

		public int? Statusid {
			get { return this.statusid; }
			set {
				if (!value.IsEqual(this.statusid) && this.Changed("Statusid", value, DbType.Int32, false)) {
					this.statusid = value;
				}
			}
		}

		/// <summary>
		/// Passing null removes the manual override, so GetTemplateIndex uses its rules again.
		/// </summary>
		public void SetManuellFaellig(int? templateIndex) {
			this.tempIndex = templateIndex;
		}

		public override bool LoadProperty(IDataReader reader, string propName, int index) {
			switch (propName) {
				case "KEHRBUCH":
					// NULL becomes an empty string and values are trimmed, unlike OBJEKT.
					this.kehrbuch = reader.IsDBNull(index) ? "" : reader.GetString(index).Trim();
					break;
				case "OBJEKT":
				// Both column names fill the same field, so the last one read wins.
				case "NUMMER":
					this.objekt = reader.GetString(index);
					break;
				case "KUNDE":
					this.kunde = reader.ReadStringValue(index);
					break;
				case "PARTEIID":
					this.parteiid = reader.ReadIntValue(index);
					break;
				case "JAHR":
					this.jahr = reader.ReadShortValue(index);
					break;
				case "TERMINID":
					this.terminId = reader.ReadIntValue(index);
					break;
				case "LETZTEKEHRUNG":
					this.letztekehrung = reader.TryGetDateTime(index);
					break;
				case "KEHRDATUM":
					// Only a list entry with a Datum already loaded borrows KEHRDATUM as its last
					// Kehrung, and only when LETZTEKEHRUNG gave nothing. A date more than 14 days
					// before Datum is dropped: with Datum on the 20th, a Kehrdatum on the 1st is
					// earlier than the 6th and is discarded.
					if (this.letztekehrung == null && this is IRecTerminListe && ((IRecTerminListe)this).Datum != null) {
						this.letztekehrung = reader.TryGetDateTime(index);
						if (((IRecTerminListe)this).Datum != null && (this.letztekehrung < ((IRecTerminListe)this).Datum.Value.AddDays(-14))) {
							this.letztekehrung = null;
						}
					};
					this.Kehrdatum = reader.TryGetDateTime(index);
					// Uses Statusid as loaded so far. With 103 the date is kept as
					// Kehrversuchdatum and Kehrdatum stays null.
					if (this.Statusid == 103) {
						this.kehrversuchdatum = this.Kehrdatum;
						this.Kehrdatum = null;
					}
					break;
				case "OBJSTATUSID":
					short? objstatus = reader.ReadShortValue(index);
					// Adopts the object status only if no STATUSID has been read yet and a last
					// Kehrung is known.
					if (this.statusid == null && this.letztekehrung != null) {
						this.statusid = objstatus;
					}
					// Kehrversuch is set for status 103 when the last Kehrung is less than 10 days
					// back; this code never clears it.
					if (objstatus == 103 && this.Letztekehrung != null && this.Letztekehrung.Value.AddDays(10) > DateTime.Today) {
						this.kehrversuch = true;
					}
					break;
				case "MONAT":
					this.monat = reader.ReadShortValue(index, 0);
					break;
				case "STATUSID":
					this.statusid = reader.ReadIntValue(index);
					break;
				case "KENNFARBE":
					this.kennfarbe = reader.ReadIntValue(index);
					break;
				case "ARBEITSSTATUS":
					// A NULL column reads as twelve zeros, which Faelligkeit treats as no
					// schedule.
					this.arbeitsstatus = reader.IsDBNull(index) ? "000000000000" : reader.GetString(index);
					break;
				case "TERMINSTATUS":
					// Seven zeros keep Substring(1, 6) and the flag reads in GetTemplateIndex in
					// range for NULL columns.
					this.terminstatus = reader.IsDBNull(index) ? "0000000" : reader.GetString(index);
					break;
				case "LETZTERTERMIN1":
					this.letztertermin1 = reader.TryGetDateTime(index);
					break;
				case "LETZTERTERMIN2":
					this.letztertermin2 = reader.TryGetDateTime(index);
					break;
				case "LETZTERTERMIN3":
					this.letztertermin3 = reader.TryGetDateTime(index);
					break;
				case "LETZTERTERMIN4":
					this.letztertermin4 = reader.TryGetDateTime(index);
					break;
				case "LETZTERTERMIN5":
					this.letztertermin5 = reader.TryGetDateTime(index);
					break;
				case "LETZTERTERMIN6":
					this.letztertermin6 = reader.TryGetDateTime(index);
					break;
				case "LETZTERTERMIN7":
					this.letztertermin7 = reader.TryGetDateTime(index);
					break;
				case "AUFNAHME":
					this.aufnahme = reader.TryGetDateTime(index);
					break;
				default:
					return base.LoadProperty(reader, propName, index);
			}
			return true;
		}

		/// <summary>
		/// Writes the fields directly, bypassing change tracking. A null or empty argument leaves
		/// that field unchanged.
		/// </summary>
		public void RefreshArbeitsstatus(string arbStatus, string termStatus) {
			if (!String.IsNullOrEmpty(arbStatus)) {
				this.arbeitsstatus = arbStatus;
			}
			if (!String.IsNullOrEmpty(termStatus)) {
				this.terminstatus = termStatus;
			}
		}

		protected override void AfterLoadedProperties(IDataReader reader) {
			// If the loaded month is still 0, the external Monat value is used, and null gives 0.
			if (this.monat == 0) {
				object o = this.GetExternalObject("Monat");
				this.monat = ((short?)o).GetValueOrDefault();
			}
		}

		public override object GetName() {
			return this.Titelname;
		}

		public string GetObjekt() { return this.Objekt; }

		public string GetAdresse() { return this.StrAdresse; }

		/// <summary>
		/// Does nothing in this class; because it is virtual, subclasses may override it.
		/// </summary>
		public virtual void SetDatum(DateTime datum) { }
	}
}
