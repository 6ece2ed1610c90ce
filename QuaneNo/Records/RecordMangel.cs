/*
 * Extends EMangel with a title, group and deadline, and ties the resolution date to status 6,
 * either through Behoben or by cycling Status with SwitchStatus.
 */
namespace QuaneNo.Records {
	using System;
	using System.Data;
	using System.Xml.Serialization;

	using LorleVel;
	using ValreVio;

	public class RecordMangel : EMangel {
		private short? gruppe;

		/// <summary>
		/// -1 means no status has been captured yet. Behoben stores the status from before its
		/// first set to true and never resets this field.
		/// </summary>
		short? oldStatus = -1;

		private string titel;

		public RecordMangel() {
			this.Frist = 0;
		}

		public string Titel {
			get { return this.titel; }
			set {
				// Assigns only when the value differs and Changed accepts it.
				if (!value.IsEqual(this.titel) && this.Changed("Titel", value)) {
					this.titel = value;
				}
			}
		}

		public short? Gruppe {
			get { return this.gruppe; }
			set {
				if (!value.IsEqual(this.gruppe) && this.Changed("Gruppe", value)) {
					this.gruppe = value;
				}
			}
		}

		public short? Frist { get; set; }

		public bool Behoben {
			get { return this.Behebungsdatum.HasValue; }
			set {
				if (value) {
					if (this.oldStatus == -1) {
						this.oldStatus = this.Status;
					}
					this.Behebungsdatum = DateTime.Now;
					this.Status = 6;
				}
				else {
					this.Behebungsdatum = null;

					// Going back to unresolved restores the captured status; if none was captured,
					// Status stays 6.
					if (this.oldStatus != -1) {
						this.Status = this.oldStatus;
					}
				}
			}
		}

		private string zuordnung;

		public string Zuordnung {
			get {
				if (this.zuordnung == null) {
					object obj = this.GetExternalObject("Zuordnung");
					// A null external value is cached as an empty string, so the lookup runs only
					// once.
					this.zuordnung = (obj == null) ? "" : obj.ToString();
				}
				return this.zuordnung;
			}
		}

		public override bool LoadProperty(IDataReader reader, string propName, int index) {
			switch (propName) {
				case "TITEL":
					this.titel = reader.ReadStringValue(index, "");
					break;
				case "GRUPPE":
					this.gruppe = reader.ReadShortValue(index);
					break;
				case "FRIST":
					this.Frist = reader.ReadShortValue(index);
					break;
				default:
					return base.LoadProperty(reader, propName, index);
			}
			return true;
		}

		public override string GetChangeInfo() {
			return base.GetChangeInfo() + " " + this.Titel;
		}

		public void SwitchStatus() {
			// Cycles 0 to 7, with null or 7 wrapping to 0. For example, 5 becomes 6 and gets
			// today's date, and 6 becomes 7 and loses it.
			this.Status = (short)(this.Status != 7 && this.Status.HasValue ? this.Status.Value + 1 : 0);

			if (this.Status == 6) {
				this.Behebungsdatum = DateTime.Now;
			}
			else {
				this.Behebungsdatum = null;
			}
		}
	}
}
