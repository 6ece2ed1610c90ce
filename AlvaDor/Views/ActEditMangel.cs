/*
 * Lets the user edit one Mangel record. OnCreate takes it from the global content holder when the
 * saved bundle carries the marker written by WriteRecordToContentHolder, otherwise from the data
 * module's edit record, and LoadEditFields fills the views. Spinner choices wait in datensatz,
 * tabelle and status, while the deadline picker writes Warndatum into the record at once.
 * SaveChanges copies views and fields in through StoreRecord and saves, turning any exception into
 * an error message and false.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaDor.Engine;
using BraneRa;
using BriteDor;
using EvmeTia;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using Boolean = System.Boolean;
using DateTime = System.DateTime;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace AlvaDor.Views
{
	[Activity(Label = "Mangel bearbeiten", Icon = "@drawable/icon")]
	public class ActEditMangel : ActEditBase
	{
		#region Init

		public override int GetViewId() {
			return UnitTypeDefs.VIEW_EDITMANGEL;
		}

		private AlvaDor.Engine.DataModulObjekt dm;
		private RecordMangel mangel;

		/// <summary>
		/// status stays null until the status spinner's ItemSelected handler runs; datensatz and
		/// tabelle start from the record in LoadEditFields. StoreRecord copies all three as they
		/// are held.
		/// </summary>
		private short? status = null;
		private int? datensatz = null;
		private int? tabelle = null;
		private AdpKennung adpStatus = null;

		#endregion

		#region Events

		private void BtnFotoClick(object sender, EventArgs e)
		{
			Ctrl.HandleAction(GetViewId(), 71, mangel);
		}
		#endregion

		#region Methods
		protected override void WriteRecordToContentHolder(Bundle bundle)
		{
			bundle.PutString("EditRecord", "Mangel");
		  	// Together with the marker above, this lets OnCreate reuse the same record instance
		  	// instead of reloading it from the data module.
		  	SingletonProvider<GlobalContentHolder>.Instance.EditRecord = mangel;
		}

		protected override void OnResume()
		{
			base.OnResume();
			DisplayFotos();
		}

		protected override void LoadContentView()
		{
	 		SetContentView(Resource.Layout.ActEditMangel);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			AttachDialogButtons();

			dm = Ctrl.Dm.DmObjekt;
			var gch = SingletonProvider<GlobalContentHolder>.Instance;
			if (bundle != null && bundle.GetString("EditRecord") == "Mangel")
			{
				mangel = gch.EditRecord as RecordMangel;
				bundle.Remove("EditRecord");
			}
			else
			{
				//Beim Neuanlegen von Mängel eingegebene Werte retten
				mangel = dm.DtMangel.GetEditRecord();
				// Only a newly added record is prefilled from the catalog, taken from the content
				// holder or, when that is not a RecordMangelInhalt, from Ctrl.ExchangeObject.
				if (mangel.UpdateState == RecordBase.UpdateStates.Added)
					DataDetailMangel.MangelAusKatalogUebernehmen(gch.MangelInhalt as RecordMangelInhalt ?? Ctrl.ExchangeObject as RecordMangelInhalt, mangel);
			}

			LoadEditFields();
		}

		//Die eigentlichen Eingabefelder initialisieren
		private void LoadEditFields()
		{
			FindViewById<TextView>(Resource.Id.txMgNr).Text = mangel.Nummer;
			FindViewById<TextView>(Resource.Id.txMgTitel).Text = mangel.Titel;

			var chkFrist = FindViewById<CheckBox>(Resource.Id.cbFrist);
			chkFrist.Checked = mangel.Warndatum != null;
			chkFrist.Click += CbClick;
			var txFrist = FindViewById<TextView>(Resource.Id.txFrist);
			txFrist.Click += FristSelectOnClick;
			txFrist.Text = mangel.Warndatum?.Date.ToString("dd.MM.yyyy") ?? "Keine Frist";

			FindViewById<CheckBox>(Resource.Id.cbLebensgefahr).Checked = mangel.Lebensgefahr;
			FindViewById<EditText>(Resource.Id.edInhalt).Text = mangel.Text;
			FindViewById<EditText>(Resource.Id.edVorschlag).Text = mangel.Zusatz;
			FindViewById<Button>(Resource.Id.btnFoto).Click += BtnFotoClick;

			// Fänge und Feuerstätten in einer Combobox
			var fangSpinner = FindViewById<Spinner>(Resource.Id.fang_spinner);

			var allowDefault = true;
			// Anlegen der Combobox über einfache Liste von Kennung-Name-Records (idealerweise ohne große Änderungen nur der Datenkern von mangel)
			List<RecordKennung> feuerKennungListe = new List<RecordKennung>();

			// Fänge and Feuerstätten share one list; only the Kennung text tells them apart, and
			// the ItemSelected handler compares it to choose the table code.
			foreach (var fang in Ctrl.Dm.DmObjekt.DtFaenge.Faenge)
			{
				feuerKennungListe.Add(new RecordKennung()
				{
					Id = fang.Id,
					Kennung = "Fang: ",
					Name = fang.ToString()
				});
			}
			foreach (RecordKessel kessel in Ctrl.Dm.DmObjekt.DtAnlage.Feuer)
			{
				feuerKennungListe.Add(new RecordKennung()
				{
					Id = kessel.Id,
					Kennung = "Feuerstätte: ",
					Name = kessel.ToString()
				});
			}
			var adpKennung = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), feuerKennungListe, allowDefault);
			fangSpinner.Adapter = adpKennung;
			datensatz = mangel.Datensatz;
			tabelle = mangel.Tabelle;
			var item = feuerKennungListe.FirstOrDefault(x => x.Id == mangel.Datensatz);
			// Matching is by Id alone, so a Fang wins over a Feuerstätte with the same Id; with
			// allowDefault the index is shifted by 1 for a leading entry, and with no match the
			// adapter's key lookup decides.
			var initPos = item != null ? adpKennung.GetItemPos(item) + (allowDefault ? 1 : 0) : adpKennung.GetKeyPos(mangel.Datensatz);
			fangSpinner.SetSelection(initPos);
			fangSpinner.ItemSelected += delegate (object sender, AdapterView.ItemSelectedEventArgs args)
			{
				// Choosing a Feuerstätte with Id 7 gives datensatz 7 and tabelle 100012, while a
				// Fang gives 100011; an entry without Id clears both to 0 only when they pointed
				// at one of these two tables, so other links survive.
				var selectedId = adpKennung.GetItemAtPosition(args.Position)?.Id;
				if (selectedId.HasValue)
				{
					datensatz = selectedId;
					tabelle = (adpKennung.GetItemAtPosition(args.Position).Kennung == "Feuerstätte: " ? 100012 : 100011);
				}
				else if (tabelle == 100011 || tabelle == 100012)
				{
					datensatz = 0;
					tabelle = 0;
				}
			};

			// Statusausgabe
			var statusSpinner = FindViewById<Spinner>(Resource.Id.statusSpinner);
			// Anlegen der Combobox über einfache Liste von Kennung-Name-Records (idealerweise ohne große Änderungen nur der Datenkern von mangel)
			var statusKennungListe = MDConstants.GetMangelStatusList();
			adpStatus = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), statusKennungListe);
			item = statusKennungListe.FirstOrDefault(x => x.Id == mangel.Status);
			initPos = item != null ? adpStatus.GetItemPos(item) : 1; //Default = Offen
			statusSpinner.Adapter = adpStatus;
			statusSpinner.SetSelection(initPos);
			statusSpinner.ItemSelected += delegate (object sender, AdapterView.ItemSelectedEventArgs args)
			{
				// An entry without Id, or an empty position, falls back to status 1.
				status = (short?)adpStatus.GetItemAtPosition(args.Position)?.Id ?? 1;
			};

			DisplayFotos();
		}

		private void DisplayFotos()
		{
			TextView tvAttachedFotos = FindViewById<TextView>(Resource.Id.tvAttachedFotos);
			// The text is rebuilt from empty on each call, one photo per line; layouts without
			// this view are skipped.
			if (tvAttachedFotos != null)
			{
				tvAttachedFotos.Text = "";
				foreach (string currfoto in mangel.AttachedFotos)
				{
					tvAttachedFotos.Text += currfoto + "\n";
				}
			}
		}

		private void FristSelectOnClick(object sender, EventArgs eventArgs)
		{
			// The picker starts at the current deadline and its callback writes straight into the
			// record, so StoreRecord leaves Warndatum alone.
			var frag = DatePickerFragment.NewInstance(mangel.Warndatum, time =>
			  {
				  mangel.Warndatum = time;
				  FindViewById<TextView>(Resource.Id.txFrist).Text = time.ToString("dd.MM.yyyy");
			  });
			frag.Show(SupportFragmentManager, DatePickerFragment.TagStr);
		}

		private void CbClick(object sender, EventArgs e)
		{
			// Ticking only opens the picker, and the date is set once one is picked; unticking
			// clears the deadline at once.
			if (FindViewById<CheckBox>(Resource.Id.cbFrist).Checked)
				FristSelectOnClick(this, null);
			else
			{
				mangel.Warndatum = null;
				FindViewById<TextView>(Resource.Id.txFrist).Text = "Keine Frist";
			}
		}

		/// <summary>
		/// Alle Form-Inhalte in Dm-Records eintragen
		/// Der Dm wird unten gesichert
		/// </summary>
		//Datensatz mit den entsprechenden Werten aus den angezeigten controls füllen
		protected override void StoreRecord()
		{
			mangel.Lebensgefahr = FindViewById<CheckBox>(Resource.Id.cbLebensgefahr).Checked;
			mangel.Text = FindViewById<EditText>(Resource.Id.edInhalt).Text;
			mangel.Zusatz = FindViewById<EditText>(Resource.Id.edVorschlag).Text;
			mangel.Datensatz = datensatz;
			// A table code of 0, left when a Fang or Feuerstätte link is cleared, is stored as
			// 100001.
			mangel.Tabelle = (tabelle == 0) ? 100001 : tabelle;
			mangel.Status = status;
		}
		//Eingaben speichern
		protected override bool SaveChanges()
		{
			try
			{
				StoreRecord();

				dm.DtMangel.SaveRecord(mangel);
			}
			catch (Exception e)
			{
				Ctrl.DisplayMessage(e.Message, "Fehler", UnitTypeDefs.MessageTyp.MESSAGE_ERROR);
				return false;
			}
			return true;
		}
		#endregion
	}
}
