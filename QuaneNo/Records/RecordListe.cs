/*
 * Holds one list entry on top of the object record, adding date, completion id and staff columns,
 * and works out from the twelve-character Arbeitsstatus and seven-character Terminstatus flag
 * strings which template number the entry gets. Columns arrive through LoadProperty, which keeps
 * the names it knows and passes the rest to the base class. GetTemplateIndex reads MonatsStatus
 * and Faelligkeit. Reading Faelligkeit also fills NaechstesKehrmonat, so that month name is only
 * current after Faelligkeit has been read.
 */
namespace QuaneNo.Records {
	using System;
	using System.Data;
	using System.Linq;

	using LorleVel;

	public class RecordListe : RecordObjektBase, IRecTerminListe {
		private DateTime? datum;

		private int? erledigtid;

		/// <summary>
		/// Last list type passed to GetTemplateIndex, stored before any early return.
		/// </summary>
		protected int ListenTerminTyp;

		private string mitarbeiter;

		/// <summary>
		/// Written only by the Faelligkeit getter; it keeps its old value when no month matches.
		/// </summary>
		private string naechstesKehrmonat;

		public string Suchfeld {
			// Joins the searchable texts with ';'. A null part becomes empty, and Trim strips only
			// the outer ends.
			get { return (this.Suchname + ";" + this.StrAdresse + ";" + this.Name2 + ";" + this.Name3 + ";" + this.Objekt + ";" + this.Kehrbuch).Trim(); }
		}

		public int? Erledigtid {
			get { return this.erledigtid; }
			set {
				this.erledigtid = this.SetPropValue("Erledigtid", this.erledigtid, value);
			}
		}

		public string Mitarbeiter {
			get { return this.mitarbeiter; }
			set {
				this.mitarbeiter = this.SetPropValue("Mitarbeiter", this.mitarbeiter, value);
			}
		}

		public char MonatsStatus {
			get {
				// Monat is one-based, so month 3 reads Arbeitsstatus[2]. A missing status or an
				// unset month reads as '0'.
				if (this.Arbeitsstatus == null) {
					return '0';
				}
				if (this.Monat <= 0) {
					return '0';
				}
				return this.Arbeitsstatus[this.Monat - 1];
			}
		}

		public short? Faelligkeit {
			get {
				if (this.Arbeitsstatus == null) {
					return null;
				}
				// An all-zero status counts as no schedule, and a NULL ARBEITSSTATUS column is
				// loaded as exactly this value.
				if (this.Arbeitsstatus.Equals("000000000000")) {
					return null;
				}
				if (this.Monat > 0) {
					// Finds the first month flagged '1' to '3' and returns its distance from
					// Monat. With Monat 5 and a match at index 2 (March), the result is 2 - 5 + 1
					// = -2, so a negative value means an earlier month and 0 means the current
					// one.
					for (int i = 0; i < 12; i++) {
						char c = this.Arbeitsstatus[i];
						if (c > '0' && c < '4') {
							this.naechstesKehrmonat =
							    System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(i + 1);
							return (short)(i - this.Monat + 1);
						}
					}
					// 20 marks a schedule with no month flagged '1' to '3'; GetTemplateIndex tests
					// for this value explicitly.
					return 20;
				}
				return null;
			}
		}

		public string NaechstesKehrmonat {
			get { return this.naechstesKehrmonat; }
		}

		public DateTime? Datum {
			get { return this.datum; }
			set {
				this.datum = this.SetPropValue("Datum", this.datum, value);
			}
		}

		/// <summary>
		/// Fields are filled directly, without change tracking. A recognised column returns true,
		/// and any other goes to the base class.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index) {
			switch (propName) {
				case "DATUM":
					this.datum = reader.TryGetDateTime(index);
					break;
				case "ERLEDIGTID":
					this.erledigtid = reader.ReadIntValue(index);
					break;
				case "MITARBEITER":
					this.mitarbeiter = reader.ReadStringValue(index, "");
					break;
				default:
					return base.LoadProperty(reader, propName, index);
			}
			return true;
		}

		#region IVorlageTemplate Members
		/// <summary>
		/// A manual index from SetManuellFaellig wins. Types 0 and 1 use the month rules, higher
		/// types read Terminstatus flags, and types at or beyond LI_TYPEN's count give 0.
		/// </summary>
		public virtual int GetTemplateIndex(int ttyp) {
			// Only type 0 does not map an overdue (negative) Faelligkeit straight to template 3.
			bool mon = ttyp == 0;
			this.ListenTerminTyp = ttyp;

			if (this.TempIndex != null) {
				return this.TempIndex.Value;
			}

			if (ttyp <= 1) {
				// Within 21 days of the last Kehrung the status id overrides the month flag, but
				// an OK status only does so with month flag '2'.
				if (this.Letztekehrung != null && (this.Letztekehrung.Value.AddDays(21) > DateTime.Now)) { // 3 Wochen Zeitraum
					if (this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_NZ) {
						return 5;
					}
					if (this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_KV) {
						return 8;
					}
					if (this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_KK) {
						return 8;
					}
					if ((this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_OK) && this.MonatsStatus == '2') {
						return 6;
					}
				}

				if (this.MonatsStatus == '5') {
					return 9;
				}
				if (this.MonatsStatus == '4') {
					return 7;
				}
				if (this.MonatsStatus == '3') {
					return 6;
				}
				if (this.MonatsStatus == '2') {
					return 4;
				}
				if (this.MonatsStatus == '0') {
					// Each read here re-evaluates the Faelligkeit getter. Null means no usable
					// schedule, and 20 means no flagged month.
					if (!this.Faelligkeit.HasValue) {
						return 2;
					}
					if (this.Faelligkeit == 20) {
						return 9;
					}
					if ((this.Faelligkeit > 0) &&
					    (this.Letztekehrung != null) && (this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_OK) &&
					    (this.Letztekehrung.Value.AddDays(7) > DateTime.Now)) {
						return 9;
					}
					if ((this.Faelligkeit > 0)) {
						return 3;
					}
					if (!mon && (this.Faelligkeit < 0)) {
						return 3;
					}
				}
				// Reached for a month flag outside '0' and '2' to '5', or for '0' with a
				// Faelligkeit of 0 or an overdue type 0.
				if (this.Letztekehrung != null && (this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_OK) &&
				    (this.Letztekehrung.Value.AddDays(7) > DateTime.Now)) {
					return 9;
				}
				if (mon && this.Faelligkeit < 0) {
					if ((this.Statusid == LorleVel.UnitTypeDefs.BEARBSTATUS_OK) && (this.Letztekehrung != null) &&
					    (this.Letztekehrung.Value.AddDays(21) > DateTime.Now)) {
						return 9;
					}
				}
				return 4;
			}

			if (ttyp == 9) {
				if (this.TempIndex != null) {
					return this.TempIndex.Value;
				}
			}

			if (ttyp >= UnitTypeDefs.LI_TYPEN.Count()) {
				return 0;
			}
			// Types 0 and 1 have already returned, so stat is ttyp - 1 here: type 2 gives stat 1,
			// and type 4 reads Terminstatus[2].
			int stat = (ttyp < 2 ? 0 : ttyp - 1);

			if (stat == 1) {
				// Takes flags 2 to 7 and picks by priority. Any '1' or '2' gives 4 even when a '5'
				// is present, then '3', '4' and '5' follow, and all zeros give 3.
				string s = this.Terminstatus.Substring(1, 6);
				if (s.Contains('1')) {
					return 4;
				}
				if (s.Contains('2')) {
					return 4;
				}
				if (s.Contains('3')) {
					return 5;
				}
				if (s.Contains('4')) {
					return 6;
				}
				if (s.Contains('5')) {
					return 9;
				}
				return 3;
			}

			if (stat == 9) {
				// Same priority as above, applied to flag 2 and flags 4 to 6.
				string s = this.Terminstatus.Substring(1, 1) + this.Terminstatus.Substring(3, 3);
				if (s.Contains('1')) {
					return 4;
				}
				if (s.Contains('2')) {
					return 4;
				}
				if (s.Contains('3')) {
					return 5;
				}
				if (s.Contains('4')) {
					return 6;
				}
				if (s.Contains('5')) {
					return 9;
				}
				return 3;
			}

			if (stat < 7) {
				// Types 3 to 7 read the single flag at stat - 1. An unknown character, and types 8
				// and 9 with no manual index, fall through to 2.
				char s = this.Terminstatus[stat - 1];
				if (s == '0') {
					return 3;
				}
				if (s == '1') {
					return 4;
				}
				if (s == '2') {
					return 4;
				}
				if (s == '3') {
					return 5;
				}
				if (s == '4') {
					return 6;
				}
				if (s == '5') {
					return 9;
				}
			};

			return 2;
		}
		#endregion
	}
}
