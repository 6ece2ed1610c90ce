/*
 * Creates or edits an appointment or task record (IRecTermin) held by the evidence table of the
 * data module. OnCreate takes the record from the global content holder when the bundle marks one
 * as parked there. Otherwise it takes the table's edit record, creating a new one if none exists.
 * It then wires the spinners for party, appointment type and reference and fills the fields.
 * Choosing a type can reset the period and the title, and the type's option bits decide whether
 * flues, fireplaces or both are offered as reference. Selections are kept in fields, and
 * StoreRecord copies them together with the text fields into the record before SaveChanges saves
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using AlvaDor.Engine;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;
using BraneRa;
using BriteDor;

namespace AlvaDor.Views
{
	[Activity(Label = "Termin bearbeiten", Icon = "@drawable/icon")]
	public class ActEditTermin : ActEditTerminBasis
	{
		private AdpKennungTermintyp adpTermintyp;
		private AdpKennung adpkennung;
		private Spinner spPartei;
		private Spinner spReferenz;

		private string referenz;
		/// <summary>
		/// Id of the chosen reference, which is either a flue or a fireplace; it is written to
		/// Referenzid on store.
		/// </summary>
		private int? feuerId;

		private readonly List<RecordKennung> kennung = new List<RecordKennung>();
		private IRecTermin termin;
		private short? termintyp;
		private RecordPartei partei;

		public override int GetViewId ()
		{
			return (int)EDiaTypeID.dlgTermin;
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			var glob = SingletonProvider<GlobalContentHolder>.Instance;
			// A bundle with "EditRecord" = "Termin" means WriteRecordToContentHolder parked the
			// record in the singleton. The key is removed so the parked record is read only once.
			if (bundle?.GetString("EditRecord") == "Termin")
			{
				this.termin = glob.EditRecord as IRecTermin;
				bundle.Remove("EditRecord");
			}
			else
			{
				this.termin = Ctrl.Dm.DmObjekt.DtEvidenz.GetEditRecord();
			}

			if (this.termin == null)
			{
				// With no record to edit, a new one is created (argument 5) and then fetched as
				// the edit record.
				Ctrl.Dm.DmObjekt.DtEvidenz.CreateNewRecord(5);
				this.termin = Ctrl.Dm.DmObjekt.DtEvidenz.GetEditRecord();
			}

			if (SupportActionBar != null)
				SupportActionBar.Title = termin is RecordAufgabe ? "Aufgabe anlegen/bearbeiten" : "Termin anlegen/bearbeiten";

			spPartei = FindViewById<Spinner>(Resource.Id.spPartei);
			// All further wiring and field loading depend on the layout containing spPartei.
			if (spPartei != null)
			{
				var adp = new AdpKennungPartei(new AdapterHostInfo(this, GetViewId(), false), Ctrl.Dm.DmObjekt.DtPartei.Parteien, true)
				{
					ChangeBackgroundOnSelect = false
				};
				spPartei.Adapter = adp;

				var spTermintyp = FindViewById<Spinner>(Resource.Id.spTermintyp);
				this.adpTermintyp = new AdpKennungTermintyp(new AdapterHostInfo(this, GetViewId(), false), Ctrl.Dm.DmObjekt.DtEvidenz.Termintypen);
				if (spTermintyp != null)
				{
					spTermintyp.Adapter = this.adpTermintyp;
					spTermintyp.ItemSelected += this.SpTermintypSelected;
				}

				this.spReferenz = FindViewById<Spinner>(Resource.Id.spKessel);
				this.adpkennung = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), kennung, true);
				this.spReferenz.Adapter = this.adpkennung;
				this.spReferenz.ItemSelected += this.OnSpOnItemSelected;

				if (this.termin != null)
				{
					this.LoadEditFields();
				}

				this.spPartei.ItemSelected += (o, args) =>
				{
					// Only this handler sets partei, which StoreRecord reads.
					partei = spPartei.GetItemAtPos(args.Position) as RecordPartei;
				};
			}
		}

		protected override void WriteRecordToContentHolder(Bundle bundle)
		{
			bundle.PutString("EditRecord", "Termin");
			// The record is parked in the singleton, and the bundle is flagged so that OnCreate
			// picks the record up from there.
			SingletonProvider<GlobalContentHolder>.Instance.EditRecord = this.termin;
		}

		void SpTermintypSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			var item = adpTermintyp[e.Position];
			if (item != null)
			{
				// Period and title are reset only when the type differs from the current one, so
				// selecting the already loaded type keeps the record's values. A default period of
				// 0 or less leaves the period field empty.
				var changed = this.termintyp != (short?)item.Id;
				var tv = FindViewById<EditText>(Resource.Id.tvPeriode);
				if (tv != null && changed)
					tv.Text = item.Defaultperiode > 0 ? item.Defaultperiode.ToString() : "";
				this.termintyp = (short?)item.Id;
				var tvTitle = FindViewById<EditText>(Resource.Id.tvBezeichnung);
				if (changed)
					tvTitle.Text = Ctrl.Dm.DmObjekt.DtEvidenz.GetDefaultBezeichnung(termintyp);
				var layKessel = this.FindViewById<LinearLayout>(Resource.Id.linKessel);
				// The reference row is shown only when LoadTermintypReference found at least one
				// flue or fireplace.
				if (layKessel != null)
					layKessel.Visibility = LoadTermintypReference(item)
						? ViewStates.Visible
						: ViewStates.Gone;
			}
		}

		private bool LoadTermintypReference(RecordTermintyp ttyp)
		{
			try
			{
				this.kennung.Clear();
				var caption = "";
				// Option bit 1 adds each flue and bit 2 adds each fireplace. With Options 3 the
				// list holds the flues first, then the fireplaces.
				if ((ttyp.Options & 1) == 1) // Nutzbare Abgasanlage
				{
					caption = "Abgasanlage ";
					foreach (var fg in Ctrl.Dm.DmObjekt.DtFaenge.Faenge)
					{
						kennung.Add(new RecordKennung()
						{
							Id = fg.Id,
							Kennung = "Fang: ",
							Name = fg.Bezeichnung
						});
					}
				}
				if ((ttyp.Options & 2) == 2) // Nutzbare Feuerstätte
				{
					caption = string.IsNullOrEmpty(caption) ? "Feuerstätte" : " - Feuerstätte";
					var feu = Ctrl.Dm.DmObjekt.DtAnlage.Feuer;
					foreach (var fg in feu)
					{
						kennung.Add(new RecordKennung()
						{
							Id = fg.Id,
							Kennung = "Feuerstätte: ",
							Name = fg.Bezeichnung
						});

					}
				}
				this.adpkennung.ReloadDataSet(kennung);
				var txFangFeuer = this.FindViewById<TextView>(Resource.Id.txtFangFeuer);
				txFangFeuer.Text = caption;
				// The record's saved reference is preselected. A matching id maps to its item
				// position plus one; otherwise the adapter's key position for that id is used.
				this.feuerId = this.termin.Referenzid;
				var item = kennung.FirstOrDefault(x => x.Id == feuerId);
				var idx = item != null ? this.adpkennung.GetItemPos(item) + 1 : this.adpkennung.GetKeyPos(feuerId);
				this.spReferenz.SetSelection(idx);
				// A true result makes the reference row visible; any exception is collected and
				// returns false, which hides the row.
				return this.kennung.Count > 0;
			}
			catch (Exception ex)
			{
				SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error);
				return false;
			}
		}

		private void OnSpOnItemSelected(object o, AdapterView.ItemSelectedEventArgs args)
		{
			// Both the id and the name come from the selected item, and both become null when no
			// item is found at that position.
			this.feuerId = adpkennung.GetItemAtPosition(args.Position)?.Id;
			referenz = adpkennung.GetItemAtPosition(args.Position)?.Name;
		}

		private void LoadEditFields()
		{
			try
			{
				// Controls holen
				spPartei.SelectKey(termin.Parteiid);
				var tvPeriode = FindViewById<EditText>(Resource.Id.tvPeriode);
				tvPeriode.Text = termin.Periode.ToString();
				RadioButton rbterm = termin is RecordAufgabe ? FindViewById<RadioButton>(Resource.Id.rbFaelligkeit): FindViewById<RadioButton>(Resource.Id.rbTermin);
				if (rbterm != null) rbterm.Checked = true;

				var txDatumTitle = FindViewById<TextView>(Resource.Id.txDatumTitle);
				txDatumTitle.Text = termin is RecordAufgabe ? "Aufgabe fällig bis" : "Datum / Uhrzeit";

				bool fix = false;
				// The start time defaults to Datum. If the record has a date, a nonzero hour makes
				// it a fixed time taken from the date itself; otherwise Vonzeit is converted to
				// minutes and added to that day. Example: a date of 10:30 gives fix true and
				// VonZeit 10:30, while 00:00 plus Vonzeit uses the converted minutes.
				VonZeit = Datum;
				if (termin.Datum.HasValue)
				{
					var btnDatum = FindViewById<Button>(Resource.Id.btnDatum);
					btnDatum.Text = termin.Datum.Value.ToString("dd.MM.yyyy");
					Datum = termin.Datum.Value;

					fix = termin.Datum.Value.Hour > 0;
					VonZeit = fix ? Datum : Datum.Date.AddMinutes(MhConvert.VonZeit2Minutes(termin.Vonzeit));
				}
				else if ((termin.Vonzeit ?? 0) > 0)
				{
					VonZeit = DateTime.Today.AddMinutes(MhConvert.VonZeit2Minutes(termin.Vonzeit));
				}

				// An end time is set only when Biszeit is above zero, and it is placed on the day
				// of Datum.
				if ((termin.Biszeit ?? 0) > 0)
				{
					BisZeit = Datum.Date.AddMinutes(MhConvert.VonZeit2Minutes(termin.Biszeit));
				}

				var cfix = FindViewById<CheckBox>(Resource.Id.cbFix);
				cfix.Checked = fix;

				this.UpdateDisplay();

				var tvBez = FindViewById<EditText>(Resource.Id.tvBezeichnung);
				tvBez.Text = termin.Bezeichnung;

				var tvText = FindViewById<EditText>(Resource.Id.tvText);
				tvText.Text = termin.Text;

				var spTermin = FindViewById<Spinner>(Resource.Id.spTermintyp);
				spTermin.SetSelection(adpTermintyp.GetPosForId(termin.Termintyp));
				// termintyp is taken from the record, so a later type selection compares against
				// the loaded type.
				this.termintyp = termin.Termintyp;

				this.Mitarbeiter = termin.Mitarbeiter;
			}
			catch (Exception ex)
			{
				SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error);
			}
		}

		protected override bool SaveChanges()
		{
			try
			{
				StoreRecord();
				Ctrl.Dm.DmObjekt.DtEvidenz.SaveRecord(this.termin);
				return true;
			}
			catch (Exception e)
			{
				Ctrl.DisplayMessage(e.Message, "Fehler", MessageTyp.Error);
				return false;
			}
		}

		protected override void StoreRecord()
		{
			this.InternalSaveTime(this.termin);
			this.termin.Mitarbeiter = string.IsNullOrEmpty(this.Mitarbeiter) ? null : this.Mitarbeiter;
			this.termin.Bezeichnung = FindViewById<EditText>(Resource.Id.tvBezeichnung).Text;
			this.termin.Text = FindViewById<EditText>(Resource.Id.tvText).Text;
			this.termin.Termintyp = termintyp;
			this.termin.Referenzid = this.feuerId;
			this.termin.Referenz = this.referenz;
			// partei comes only from the spinner's selection handler.
			this.termin.Parteiid = this.partei.Id;
			this.termin.Name1 = this.partei.Titelname;
			this.termin.Lfdnr = partei.Lfdnr;
			var rbt = FindViewById<RadioButton>(Resource.Id.rbTermin);
			// Fixtermin follows the appointment radio button, not the cbFix checkbox filled in
			// LoadEditFields.
			this.termin.Fixtermin = rbt.Checked;
			var strperiode = FindViewById<EditText>(Resource.Id.tvPeriode).Text;
			// An empty period becomes null. Non-numeric text makes short.Parse throw, and
			// SaveChanges turns that into an error message and a false result.
			this.termin.Periode = !string.IsNullOrEmpty(strperiode)
				? short.Parse(strperiode)
				: null;
		}

	}
}
