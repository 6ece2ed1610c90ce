/*
 * Keeps the defect records for the current master record: it loads them filtered by object and,
 * when the master has one, by party, and it lazily loads the defect catalog, the experts and the
 * parties. Creating or editing goes through GetEditRecord and then SaveRecord, which share the
 * editRecord and isNew fields, so they must be called in that order. When a completion record is
 * set by PrepareUeberpruefung or MangelerfassungAnlegen, the list shows only that completion's
 * defects, new defects get running numbers, and saving does not post. UeberpruefungAbschliessen
 * then posts the defect, object-type and party lists in the caller's transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LorleVel;
using QuaneNo.Base;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
	public class DataDetailMangel
		: DataDetailTable, IDetail<RecordMangel>, IDetailEdit<RecordMangel>
	{
		private readonly RecordList<RecordMangel> maengel;
		private readonly RecordList<RecordObjekt> objektTyp;
		private readonly RecordList<RecordPartei> parteien;
		private readonly TableCollection tableDefinition;
		private RecordList<RecordMangelInhalt> mangelinhalt;
		/// <summary>
		/// Reset by PrepareKey and Fill, so the next Parteien read queries again for the current
		/// master object.
		/// </summary>
		private bool parteienLoaded;
		private RecordList<RecordKennung> sachverstaendige;
		/// <summary>
		/// Non-null means inspection mode: Maengel is filtered to this completion, added defects
		/// take its Id and party, and SaveRecord skips posting.
		/// </summary>
		private RecordTerminErledigt terminErledigt;

		public DataDetailMangel(DbController contr)
			: base(contr)
		{
			this.tableDefinition = new TablesEvidenzen(this.DevInfo.DbLoader.DbVersion);
			this.PostLog.Name = "Mängel";
			maengel = new RecordList<RecordMangel>();
			maengel.ItemAdded += this.DoOnMangelAdded;
			maengel.PostChanges += this.DoOnPostChanges;
			maengel.GetExternalObject+= this.DoOnGetExternalObject;

			this.objektTyp = new RecordList<RecordObjekt>();
			this.objektTyp.PostChanges+= this.DoOnPostChanges;

			this.parteien = new RecordList<RecordPartei>();
			this.parteien.PostChanges+= this.DoOnPostChanges;
		}


		/// <summary>
		/// Static, so Post calls from SaveRecord and DeleteRecord(RecordMangel) are serialized
		/// across all instances.
		/// </summary>
		private static readonly object ThisLock = new object();
				/// <summary>
				/// The explicit interface event forwards to the base event, so subscribers through
				/// IDetail receive the events that InvokeDataChange raises.
				/// </summary>
				event DataChangeEventHandler IDetail<RecordMangel>.OnDataChange
		{
			add
			{
				base.OnDataChange += value;
			}

			remove
			{
				base.OnDataChange-= value;
			}
		}

		public bool IstUeberpruefung => terminErledigt != null;

		public RecordList<RecordKennung> Sachverstaendige
		{
			get
			{
				// Loaded once on first read; ReloadTables sets the field back to null to force a
				// fresh query.
				if (sachverstaendige == null)
				{
					sachverstaendige = new RecordList<RecordKennung>();
					this.DbConn.QuickFill(tableDefinition.GetTableDescription("SACHVERSTAENDIGE"), sachverstaendige);
				}

				return sachverstaendige;
			}
		}

		public RecordList<RecordMangelInhalt> Mangelinhalt
		{
			get
			{
				if (mangelinhalt == null)
				{
					mangelinhalt = new RecordList<RecordMangelInhalt>();
					this.DbConn.QuickFill(tableDefinition.GetTableDescription("MANGELINHALT"), mangelinhalt);
				}

				return mangelinhalt;
			}
		}

		public IList<RecordMangel> Maengel
		{
			get
			{
				if (!this.ListLoaded)
					this.Fill();
				// Outside inspection mode the live list is returned; inside it, a new filtered
				// List is built, so adding to or removing from the result does not change maengel.
				if (terminErledigt == null)
					return maengel;
				var result = maengel.Where(
					(record) =>
						record.Erledigtid == terminErledigt.Id &&
						record.Parteiid == terminErledigt.Parteiid);

				return result.ToList();
			}
		}

		public RecordList<RecordPartei> Parteien
		{
			get
			{
				if (!parteienLoaded)
				{
					parteien.Clear();
					TableDescription tdp = tableDefinition.GetTableDescription("PARTEI");
					// Needs a non-null MasterRecord, because the party query is bound to the
					// master's object.
					tdp.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;
					this.DbConn.QuickFill(tdp, this.parteien);
					parteienLoaded = true;
				}

				return parteien;
			}
		}

		/// <summary>
		/// Goes through Maengel, so in inspection mode only the filtered records are checked.
		/// </summary>
		public bool MaengelUpdatesPending => this.Maengel.Any(p => p.UpdateState != RecordBase.UpdateStates.Unchanged);
		public EMangelinhalt CurrentMangelInhalt { get; set; }

		public override string GetTableName()
		{
			return "Mängel";
		}

		public IList<RecordMangel> GetDetailList()
		{
			return this.Maengel;
		}

		/// <summary>
		/// A new master discards inspection mode, the cached parties and any pending edit record.
		/// </summary>
		public override void PrepareKey(IRecMaster recListe)
		{
			base.PrepareKey(recListe);
			terminErledigt = null;
			this.parteienLoaded = false;
			this.editRecord = null;
		}

		protected override void ReloadTables()
		{
			base.ReloadTables();
			this.sachverstaendige = null;
			this.mangelinhalt = null;
		}

		/// <summary>
		/// Running number for defects added in inspection mode; it is reset to 0 when inspection
		/// starts, and the pre-increment gives the first added defect 1.
		/// </summary>
		private short lfdNr { get; set; }

		private void DoOnMangelAdded(Object sender, GenericItemEventArgs<RecordMangel> e)
		{
			e.Item.Objekt = this.MasterRecord.Objekt;
			e.Item.Parteiid = this.MasterRecord.Parteiid;
			e.Item.Erstelldatum = DateTime.Now;
			e.Item.Beanstandung = true;
			// A defect not yet linked to a record is linked to the master's Id with table code
			// 100001.
			if (e.Item.Datensatz == 0)
			{
				e.Item.Datensatz = this.MasterRecord.Id;
				e.Item.Tabelle = 100001;
			}
			
			if (terminErledigt != null)
			{
				e.Item.Lfdnr = ++lfdNr;
				e.Item.Erledigtid = terminErledigt.Id;
				// In inspection mode the completion's party overrides the master's party set
				// above.
				e.Item.Parteiid = terminErledigt.Parteiid;
			}
			e.Item.UpdateState = RecordBase.UpdateStates.Added;

			// An Id is drawn only when missing, so records that already carry one keep it.
			if (!e.Item.Id.HasValue)
				e.Item.Id = GetNextId(null);

			e.Item.Table = tableDefinition.GetTableDescription("MANGEL");
		}

		private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
		{
			this.InvokeGetExternalObject(sender, e);
		}


		public IEnumerable<RecordMangelInhalt> MangelinhaltNrGefiltert(string filterText)
		{
			// A null or empty filter returns the whole catalog.
			if (string.IsNullOrEmpty(filterText))
			{
				return Mangelinhalt;
			}

			// Prefix match on the number, so "1.2" matches "1.2" and "1.20" but not "11.2".
			var result = Mangelinhalt.Where(record => record.Nummer.StartsWith(filterText));
			return result;
		}

		public IEnumerable<RecordMangelInhalt> MangelinhaltTitelGefiltert(string filterText)
		{
			if (string.IsNullOrEmpty(filterText))
			{
				return Mangelinhalt;
			}

			// Case-insensitive substring match on the title that skips records with no title, so
			// "dach" matches "Dachrinne".
			var result = Mangelinhalt.Where(record => !string.IsNullOrEmpty(record.Titel)&&record.Titel.ToLower().Contains(filterText.ToLower()));
			return result;
		}

		public static void MangelAusKatalogUebernehmen(RecordMangelInhalt katalog, RecordMangel mangel)
		{
			// A null catalog entry leaves the defect unchanged.
			if (katalog != null)
			{
				mangel.Nummer = katalog.Nummer;
				mangel.Titel = katalog.Titel;
				mangel.Mangelid = katalog.Id;
				mangel.Text = katalog.Inhalt;
				mangel.Zusatz = katalog.Vorschlag;
				mangel.Frist = katalog.Frist;
				mangel.Beanstandung = true;
				if (mangel.Frist.HasValue)
				{
					// The warning date is today plus the period in days, so a Frist of 14 gives
					// the date two weeks from today.
					mangel.Warndatum = DateTime.Now.Date.AddDays(mangel.Frist.Value);
				}
			}
		}

		protected override IList GetRecordList()
		{
			if (!this.ListLoaded)
				this.Fill();

			return maengel;
		}

		protected override void Fill()
		{
			base.Fill();
			maengel.Clear();
			// The list is cleared before this check, so a missing master leaves it empty.
			if (this.MasterRecord == null)
				return;

			TableDescription tbl = tableDefinition.GetTableDescription("MANGEL");
			if (this.MasterRecord.Parteiid != null)
			{
				tbl.SqlCondition += " AND M.ParteiID=@Parteiid";
				tbl.GetParameterByName("@Parteiid").Value = this.MasterRecord.Parteiid;
			}

			// Unless the setting allows all defects, only rows with BEANSTANDUNG='J' are loaded.
			if (!this.DevInfo.Config.AndroidSettings.MaengelMitBeanstandung)
				tbl.SqlCondition += " AND M.BEANSTANDUNG='J'";

			tbl.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;
			this.DbConn.QuickFill(tbl, maengel);
			this.parteienLoaded = false;
		}

		public bool ContainsRelevantRecord(int? qualifier)
		{
			// The qualifier is ignored; the result is true when at least one visible defect
			// exists.
			return this.Maengel.Any();
		}

		public short? GetMinMangelStatus()
		{
			// Takes the smallest positive status. With statuses {0, 3, 2} the result is 2, with
			// {0} it is 0 through the fallback, and with no defects it is null.
			short? result = this.Maengel.Where((p) => p.Status > 0).Min((p) => p.Status);
			if (result == null)
			{
				if (this.Maengel.Any((p) => p.Status == 0))
				{
					return 0;
				}
			}

			return result;
		}

		public PostLog DeleteRecord(RecordBase record)
		{
			// Only marks the record for deletion, without posting or raising a change event; a
			// record that is not a RecordMangel fails at the cast.
			if (record != null)
			{
				maengel.Delete((RecordMangel)record);
			}

			return this.PostLog;
		}

		private RecordMangel editRecord;

		public void SetEditRecord(RecordMangel rec = null)
		{
			editRecord = rec;
		}

		/// <summary>
		/// Set by GetEditRecord and read by SaveRecord.
		/// </summary>
		private bool isNew;

		public RecordMangel GetEditRecord()
		{
			// && binds tighter than ||, so a record counts as new when none is set, or when it is
			// marked Added but is not yet in maengel.
			isNew = (editRecord == null || editRecord.UpdateState == RecordBase.UpdateStates.Added && !maengel.Contains(editRecord));
			if (isNew)
			{
				editRecord = new RecordMangel();
				editRecord.Objekt = this.MasterRecord.Objekt;
				editRecord.Parteiid = this.MasterRecord.Parteiid;
				editRecord.Erstelldatum = DateTime.Now;
				editRecord.Warndatum = null;
				editRecord.Tabelle = 100001;

				if (terminErledigt != null)
					editRecord.Erledigtid = terminErledigt.Id;

				editRecord.UpdateState = RecordBase.UpdateStates.Added;
				editRecord.Warndatum = null;
			}

			return editRecord;
		}

		public int? SaveRecord(RecordMangel rec)
		{
			// Needs a prior GetEditRecord call so that editRecord is not null; the values are
			// copied from rec into the held record, and its Id is what the method returns.
			editRecord.CopyFrom(rec);
			if (isNew)
				maengel.Add(editRecord);
			if (!IstUeberpruefung)
			{
				lock (ThisLock)
				{
					this.Post();
				}
			}

			this.InvokeDataChange(UnitTypeDefs.DCID_MANGELCHANGED, rec);
			return editRecord.Id;

		}

		public PostLog DeleteRecord(RecordMangel rec)
		{
			// Post runs even when rec is null.
			if (rec != null)
				maengel.Delete(rec);

			lock (ThisLock)
			{
				this.Post();
			}

			this.InvokeDataChange(UnitTypeDefs.DCID_MANGELCHANGED, rec);
			return this.PostLog;
		}

		protected override void PostTable(IDataTransaction transaction)
		{
			maengel.Post(transaction);
		}

		public short? GetTermintyp()
		{
			return terminErledigt?.Termintyp;
		}

		public void PrepareUeberpruefung(RecordTerminErledigt durchfuerung, RecordPartei partei, string objekttyp)
		{
			// Switching to a different completion calls ClearList before the new one is stored.
			if (terminErledigt != durchfuerung)
			{
				this.ClearList();
			}
			terminErledigt = durchfuerung;
			lfdNr = 0;
			// Without an object type, only the completion and the counter are reset.
			if (string.IsNullOrEmpty(objekttyp))
				return;
			// Without a valid party, the object type is written to the first object-type row of
			// the master object; UeberpruefungAbschliessen posts that row later.
			if (partei == null || partei.Id == null || partei.Id == 0)
			{
				TableDescription tdo = tableDefinition.GetTableDescription("OBJEKTTYP");
				objektTyp.Clear();
				tdo.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;
				this.DbConn.QuickFill(tdo, objektTyp);
				if (this.objektTyp.Count > 0)
					objektTyp[0].Objekttyp = objekttyp;
				return;
			}

			partei.Objekttyp = objekttyp;
			if (terminErledigt != null)
				terminErledigt.Parteiid = partei.Id;

			if (durchfuerung != null)
				durchfuerung.Parteiid = partei.Id;


			// Only the path with a valid party sends this notification.
			this.Controller.InvokeNotifyChange(UnitTypeDefs.DCID_CLEARPREISE, null);
		}

		public PostLog UeberpruefungAbschliessen(IDataTransaction trans, UnterschriftData unterschriftData)
		{
			// The error flag is cleared first so that an earlier failure does not carry over;
			// Titel is set only on success.
			this.PostLog.Error = false;
			try
			{
				this.maengel.Post(trans);
				this.objektTyp.Post(trans);
				this.parteien.Post(trans);
				this.PostLog.Titel = "Beschau/Überprüfung durchgeführt";
			}
			catch (Exception ex)
			{
				// Exceptions are handed to the controller and reported through PostLog.Error
				// rather than rethrown; committing the transaction is left to the caller.
				Controller.HandleException(ex);
				this.PostLog.Error = true;
			}

			return this.PostLog;
		}

		public void MangelerfassungAnlegen(RecordTerminErledigt durchfuerung)
		{
			// Clears the list when no completion was set or the Ids differ; a null durchfuerung
			// compares as a null Id, and storing it ends inspection mode.
			if (terminErledigt == null || terminErledigt.Id != durchfuerung?.Id)
			{
				this.ClearList();
			}

			terminErledigt = durchfuerung;
			lfdNr = 0;
		}
	}
}
