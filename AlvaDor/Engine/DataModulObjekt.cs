/*
 * Loads the master data for one object and writes back the work done on it, by coordinating a set
 * of detail modules for customer, object, services, flues, installations, defects, notes,
 * findings, appointments, parties and prices. GetObjekt re-keys every detail module when a
 * different master record arrives or updates are pending. PostUpdates and PostFormular post the
 * visible view's changes inside one transaction, taken under a lock shared by all instances.
 * Status messages from the detail modules are forwarded into the status log. Their requests for
 * outside values, such as month, year, settings or a party, are answered from this module's state.
 * When posting a completion fails, RecordObjekt is restored from a saved copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorleVel;
using QuaneNo.Records;
using ValreVio;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.GZip;
using JALVORO.Engine;
using static LorleVel.UnitTypeDefs;

namespace AlvaDor.Engine
{
	/// <summary>
	/// Kombinierte Logik zum laden der Stammdaten für ein oder mehrere
	/// Objekte.
	/// </summary>
	public class DataModulObjekt : DataModulBase
	{
		/// <summary>
		/// Static, so every instance shares it: the pool insert and delete, PostUpdates and
		/// PostFormular all open their connection and transaction inside this lock, one at a time.
		/// </summary>
		static readonly object ThisLock = new object();

		#region Refactoring Done
		/// <summary>
		/// Copies the customer's discount and balance onto RecordObjekt, then has DtPreise compute
		/// prices from all services, the object's month and the cash-payment flag.
		/// </summary>
		public void CalculateKehrPreise(bool barzahlung)
		{
			try
			{
				// The null-conditional and the fallback to 0 cover a null first customer entry.
				// The catch covers a lookup of the first entry that throws.
				RecordObjekt.Rabatt = DtKunde.Kunde[0]?.Rabatt ?? 0;
				RecordObjekt.Saldo = DtKunde.Kunde[0]?.Saldo ?? 0;
			}
			catch (Exception)
			{
				RecordObjekt.Rabatt = 0;
				RecordObjekt.Saldo = 0;
			}

			// DtPreise exists only when the database version is 22101 or higher. On older
			// databases only discount and balance are set here.
			DtPreise?.Calculate(RecordObjekt, DtLeistung.AlleLeistungen, RecordObjekt.Monat, barzahlung);
		}

		/// <summary>
		/// Uses the same discount and balance fallback as CalculateKehrPreise, but then loads the
		/// order from the current appointment edit record instead of computing prices.
		/// </summary>
		public void CalculateAuftrag()
		{
			try
			{
				RecordObjekt.Rabatt = DtKunde.Kunde[0]?.Rabatt ?? 0;
				RecordObjekt.Saldo = DtKunde.Kunde[0]?.Saldo ?? 0;
			}
			catch (Exception)
			{
				RecordObjekt.Rabatt = 0;
				RecordObjekt.Saldo = 0;
			}

			DtPreise?.LoadAuftrag(RecordObjekt, DtEvidenz.GetEditRecord());
		}

		/// <summary>
		/// Objekt mit poollistendaten anlegen
		/// </summary>
		/// <param name="item"></param>
		public void ObjektZuResteliste(RecordArbeitsliste item)
		{
			// Taken before the connection is opened, so pool writes cannot interleave with the
			// posting methods of any instance.
			lock (ThisLock)
			{
				using (var conn = DbConn.OpenDataConnection())
				{
					using (IDataTransaction trans = conn.GetDataTransaction(true))
					{
						// The pool id is the user's Idrange plus 10. For example, Idrange 5000
						// gives pool 5010, and a null Idrange gives pool 10.
						int poolId = (DevInfo.DbLoader.DieserAnwender.Idrange ?? 0) + 10;
						// The statement text is built by replacing placeholders with literal
						// values. The new row id comes from GetNextId on this transaction, and the
						// object number is wrapped in double quotes with any inner quote doubled.
						var cmd = new SqlCommand("INSERT OR IGNORE INTO PoolObjekt(ID, PoolID, Objekt) VALUES (@Id, @PoolId, @Objekt)"
							.Replace("@Id", GetNextId(trans).ToString()).Replace("@PoolId", poolId.ToString()).Replace("@Objekt", $"\"{item.Objekt?.Replace("\"", "\"\"")}\""));

						// Poolid is set on the item only when the command reports success, so a
						// failed insert leaves the item without a pool id.
						if (trans.ExecuteCommand(cmd))
						{
							item.Poolid = poolId;
						}
					}
				}
			}
		}

		/// <summary>
		/// Objekt aus poolobjektliste entfernen
		/// </summary>
		/// <param name="item"></param>
		public void ObjektAusRestelisteEntfernen(RecordArbeitsliste item)
		{
			// Without a pool id there is no row to match. In that case no data-change event is
			// raised either.
			if(item.Poolid == null)
			{
				return;
			}

			lock (ThisLock)
			{
				using (var conn = DbConn.OpenDataConnection())
				{
					using (IDataTransaction trans = conn.GetDataTransaction(true))
					{
						// Deletes by pool id and quoted object number, quoted the same way as the
						// insert in ObjektZuResteliste.
						var cmd = new SqlCommand("DELETE FROM PoolObjekt WHERE PoolID=@PoolId AND Objekt=@Objekt"
							.Replace("@PoolId", item.Poolid.ToString()).Replace("@Objekt", $"\"{item.Objekt?.Replace("\"", "\"\"")}\""));

						// Poolid is cleared only when the delete reports success.
						if (trans.ExecuteCommand(cmd))
						{
							item.Poolid = null;
						}
					}
				}
			}

			// Raised after the lock is released, and raised even when the delete failed, as long
			// as a pool id was present.
			InvokeDataChange(501, item);
		}

		/// <summary>
		/// Objekt aus der “Liste” entfernen
		/// </summary>
		/// <param name="item"></param>
		public void ObjektAusListeEntfernen(RecordArbeitsliste item)
		{
			// A null item or an item without a list is skipped, but change event 2 is still
			// raised.
			item?.RecordList?.RemoveItem(item);
			InvokeDataChange(2, item);
		}
		#endregion
		#region Property MasterRecord
		/// <summary>
		/// The master record last loaded by GetObjekt. GetObjekt compares the incoming record
		/// against it to decide whether the detail modules must be re-keyed.
		/// </summary>
		IRecMaster masterRecord;
		public IRecMaster MasterRecord { get { return masterRecord; } }
		#endregion
		#region Property RecordObjekt
		/// <summary>
		/// The first object row of DtObjekt after a successful load. GetObjekt sets it to null at
		/// the start of each call and leaves it null if loading fails.
		/// </summary>
		RecordObjekt recordObjekt;
		public RecordObjekt RecordObjekt { get { return recordObjekt; } }
		#endregion

		public DataDetailKunde DtKunde { get; }
		public DataDetailObjekt DtObjekt { get; }
		public DataDetailLeistung DtLeistung { get; }

		public DataDetailRauchfang DtFaenge { get; }
		public DataDetailAnlage DtAnlage { get; }
		public DataDetailMangel DtMangel { get; }
		public DataDetailNotiz DtNotiz { get; }
		public DataDetailBefund DtBefund { get; }
		public DataDetailEvidenz DtEvidenz { get; }
		public DataDetailPartei DtPartei { get; }
		public DataDetailPreise DtPreise { get; }
		#region Property DtVorlagen
		protected DataParserVorlagen DtVorlagen { get; }
		#endregion

		DbController controller => Controller;
		readonly TableCollection tableDefinition;
		readonly ModulStatusLog logging;
		readonly PostLog postLog;
		/// <summary>
		/// The customer number read from the loaded object's first row. It keys the service lookup
		/// in DtLeistung.
		/// </summary>
		string kundennummer;
		/// <summary>
		/// The month taken from the master record on every GetObjekt call. It answers "Monat"
		/// requests from detail modules and fills Monat on records written by AenderungEintragen.
		/// </summary>
		short kehrmonat = 0;
		/// <summary>
		/// When true, GetObjekt reloads even for the same master record. It is reset after loading
		/// and after posting or deleting.
		/// </summary>
		bool updatesPending = false;
		#region Property UpdatesPending
		public bool UpdatesPending { get { return updatesPending; } }
		#endregion
		#region Property AnzahlHeuteErledigt
		/// <summary>
		/// Counts the jobs completed today. RecalcErledigt resets it on the first completion of a
		/// new day.
		/// </summary>
		int anzahlHeuteErledigt = 0;
		public int AnzahlHeuteErledigt { get { return anzahlHeuteErledigt; } }
		#endregion

		/// <summary>
		/// Time of the last counted completion. RecalcErledigt compares its date with today to
		/// decide on the daily reset.
		/// </summary>
		DateTime letzteAktion = DateTime.Now;
		#region Property ObjektStatus
		ObjektStatus objektStatus;
		public ObjektStatus ObjektStatus { get { return objektStatus; } }
		#endregion

		#region public DataModulObjekt(DbController contr)
		/// <summary>
		/// Creates each detail module and attaches the same three handlers to it. DtEvidenz must be
		/// built before DtLeistung and DtAnlage, because both receive it in their constructors.
		/// </summary>
		public DataModulObjekt(DbController contr) : base(contr)
		{
			// The table definitions used for direct record access are chosen by the database
			// version.
			tableDefinition = new JALVORO.Engine.TablesObjekt(DevInfo.DbLoader.DbVersion);

			logging = new ModulStatusLog(contr);
			postLog = new PostLog();

			DtObjekt = new DataDetailObjekt(contr);

			DtObjekt.GetExternalObject += DoOnGetExternalObject;
			DtObjekt.OnStatusMessage += DoOnDetailMessage;
			DtObjekt.OnDataChange += DoDetailOnDataChange;

			DtKunde = new DataDetailKunde(contr);

			DtKunde.GetExternalObject += DoOnGetExternalObject;
			DtKunde.OnStatusMessage += DoOnDetailMessage;
			DtKunde.OnDataChange += DoDetailOnDataChange;

			DtEvidenz = new DataDetailEvidenz(contr);

			DtEvidenz.GetExternalObject += DoOnGetExternalObject;
			DtEvidenz.OnStatusMessage += DoOnDetailMessage;
			DtEvidenz.OnDataChange += DoDetailOnDataChange;

			DtLeistung = new DataDetailLeistung(contr, DtEvidenz);

			DtLeistung.GetExternalObject += DoOnGetExternalObject;
			DtLeistung.OnStatusMessage += DoOnDetailMessage;
			DtLeistung.OnDataChange += DoDetailOnDataChange;

			DtFaenge = new DataDetailRauchfang(contr);

			DtFaenge.GetExternalObject += DoOnGetExternalObject;
			DtFaenge.OnStatusMessage += DoOnDetailMessage;
			DtFaenge.OnDataChange += DoDetailOnDataChange;

			DtAnlage = new DataDetailAnlage(contr, DtEvidenz);

			DtAnlage.GetExternalObject += DoOnGetExternalObject;
			DtAnlage.OnStatusMessage += DoOnDetailMessage;
			DtAnlage.OnDataChange += DoDetailOnDataChange;

			DtMangel = new DataDetailMangel(contr);

			DtMangel.GetExternalObject += DoOnGetExternalObject;
			DtMangel.OnStatusMessage += DoOnDetailMessage;
			DtMangel.OnDataChange += DoDetailOnDataChange;
		
			DtNotiz = new DataDetailNotiz(contr);

			DtNotiz.GetExternalObject += DoOnGetExternalObject;
			DtNotiz.OnStatusMessage += DoOnDetailMessage;
			DtNotiz.OnDataChange += DoDetailOnDataChange;

			if(DtBefund == null)
			{
				// DtBefund and DtVorlagen are taken from the data provider's shared modules rather
				// than created here, so they may be null. Handlers are attached to DtBefund only
				// when it was found.
				DtBefund = controller.DataProvider.GetDataModul("DataDetailBefund") as DataDetailBefund;
			}

			if(DtBefund != null)
			{
				DtBefund.GetExternalObject += DoOnGetExternalObject;
				DtBefund.OnStatusMessage += DoOnDetailMessage;
				DtBefund.OnDataChange += DoDetailOnDataChange;
			}

			DtPartei = new DataDetailPartei(contr);

			DtPartei.GetExternalObject += DoOnGetExternalObject;
			DtPartei.OnStatusMessage += DoOnDetailMessage;
			DtPartei.OnDataChange += DoDetailOnDataChange;

			// The null-coalescing form assigns DtVorlagen only if it is still unset. A failed
			// lookup or a wrong type leaves it null, and every use in this class checks for that.
			DtVorlagen = DtVorlagen ?? (DtVorlagen = controller.DataProvider.GetDataModul("DataParserVorlagen") as DataParserVorlagen);

			// Price handling requires database version 22101 or higher. Below that, DtPreise stays
			// null and the calls to it fall back through the null-conditional operator.
			if (DevInfo.DbLoader.DbVersion.DbVersion >= 22101)
			{
				DtPreise = new DataDetailPreise(contr);

				DtPreise.GetExternalObject += DoOnGetExternalObject;
				DtPreise.OnStatusMessage += DoOnDetailMessage;
				DtPreise.OnDataChange += DoDetailOnDataChange;
			}
		}

		/// <summary>
		/// Receives data-change events from all detail modules and takes no action on them.
		/// </summary>
		private void DoDetailOnDataChange(object sender, DataChangeEventArgs e)
		{
		}

		private void DoOnDetailMessage(object sender, StatusMessageEventArgs e)
		{
			// Goes through this class's InvokeStatusMessage, so each detail message is logged with
			// the current object's number, name and address in front.
			InvokeStatusMessage(e.MessId, e.MessTxt);
		}
		#endregion

		protected override void ControllerOnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
		{
			base.ControllerOnNotifyChange(sender, e);
			// For change id 4 the parameter is logged as status message 101, and then the status
			// file is rewritten from the configuration.
			if(e.ChangeId == 4)
			{
				InvokeStatusMessage(101, e.Parameter?.ToString());
				logging.CreateStatusFile(DevInfo.Config);
			}
		}

		/// <summary>
		/// Adresse im Besitz/Eigentum neu laden
		/// </summary>
		public void ReloadAdresse(int? personId)
		{
			// Re-keys the object and customer modules independently, so both reload when the same
			// person is both resident and customer. Both checks read the first row, so an object
			// must already be loaded.
			if(DtObjekt.Objekt[0].Bewohner == personId)
			{
				DtObjekt.PrepareKey(MasterRecord);
			}

			if (DtKunde.Kunde[0].Person == personId)
			{
				DtKunde.PrepareKey(MasterRecord);
			}
		}

		public RecordObjekt GetObjekt(IRecMaster rec,bool forceReload)
		{
			if(forceReload)
			{
				// Clearing masterRecord makes the reference comparison in GetObjekt fail, so every
				// module is re-keyed even for the same record.
				masterRecord = null;
			}
			return GetObjekt(rec);
		}

		/// <summary>
		/// Objekt holen
		/// </summary>
		/// <param name="rec"></param>
		/// <returns></returns>
		public RecordObjekt GetObjekt(IRecMaster rec)
		{
			try
			{
				// Taken on every call, including when no reload happens, so later Monat requests
				// see the newest month.
				kehrmonat = rec.Monat;
				recordObjekt = null;
				// The comparison is by reference through the interface, so an equal but different
				// record instance also triggers a full reload.
				if (this.MasterRecord != rec || UpdatesPending)
				{
					this.masterRecord = rec;

					// Clears the field log that ArbeitEintragen fills, so titles and flags from
					// the previous object do not carry over.
					postLog.Clear();

					(DevInfo.Config as IConfiguration)?.SetUserProperty("Objektnummer", rec.Objekt);

					updatesPending = false;

					// The object module must be keyed first, because the customer number, the
					// template title and the party key all come from its first row.
					DtObjekt.PrepareKey(rec);

					if (!DtObjekt.Objekt.Any())
					{
						// Returns before the other modules are re-keyed, with masterRecord already
						// pointing at the new record.
						return null;
					}

					kundennummer = DtObjekt.Objekt[0].Kunde;

					DtKunde.PrepareKey(MasterRecord);
					DtLeistung.PrepareLeistungsKeys(MasterRecord, kundennummer);

					if(DtVorlagen != null)
					{
						DtVorlagen.Title = rec.Objekt + " " + DtObjekt.Objekt[0].Titelname;
					}

					DtMangel.PrepareKey(rec);
					DtNotiz.PrepareKey(rec);
					DtEvidenz.PrepareKey(rec);
					DtFaenge.PrepareKey(rec);
					DtAnlage.PrepareKey(rec);
					// The party module receives the object row in addition to the master record.
					DtPartei.PrepareKey(rec, DtObjekt.Objekt?[0]);
					DtBefund?.PrepareKey(rec);
					DtPreise?.PrepareKey(rec);

					// Only after every module has been keyed, the controller is asked to switch
					// the appointment type and then to load the current record.
					controller?.HandleAction(AID_SWITCHTERMINTYP, null);
					controller?.HandleAction(AID_LOAD_CURRENT_RECORD, rec);
				}
				// Runs outside the reload branch, so a repeated call for the same record still
				// returns the current first row and copies the master record's year onto it.
				recordObjekt = DtObjekt.Objekt[0];
				RecordObjekt.Jahr = MasterRecord.Jahr;

				return recordObjekt;
			}
			catch (Exception ex)
			{
				// Any failure during loading goes to the controller and marks the object status as
				// Undetected. The caller receives null.
				controller?.HandleException(ex);
				objektStatus = ObjektStatus.Undetected;
				return null;
			}

		}

		/// <summary>
		/// Chooses the detail module by view id. Appointment and special-work views both go to
		/// DtEvidenz, and photo and finding views both go to DtBefund. Unknown views return without
		/// any message.
		/// </summary>
		public void DeleteDetail(int currentViewId, object record)
		{
			PostLog ret;

			if (currentViewId == VIEW_KEHRUNG)
			{
				// The "as" casts pass null when the record has a different type. What the module
				// does with null is decided there.
				ret = DtLeistung.DeleteRecord(record as RecordLeistung);	
			}
			else if (currentViewId == VIEW_MANGEL)
			{
				ret = DtMangel.DeleteRecord(record as RecordMangel);
			}
			else if (currentViewId == VIEW_NOTIZ)
			{
				ret = DtNotiz.DeleteRecord(record as RecordNotiz);
			}
			else if (currentViewId == VIEW_TERMIN)
			{
				ret = DtEvidenz.DeleteRecord(record as IRecTermin);
			}
			else if (currentViewId == VIEW_SONDERARBEITEN)
			{
				ret = DtEvidenz.DeleteRecord(record as IRecTermin);
			}
			else if (currentViewId == VIEW_FANG)
			{
				ret = DtFaenge.DeleteRecord(record as RecordFang);
			}
			else if (currentViewId == VIEW_FEUER)
			{
				ret = DtAnlage.DeleteRecord(record as RecordKessel);
			}
			else if (currentViewId == VIEW_PARTEI)
			{
				ret = DtPartei.DeleteRecord(record as RecordPartei);
			}
			else if (currentViewId == VIEW_FOTOS)
			{
				ret = DtBefund.DeleteRecord(record as RecordBefund);
			}
			else if (currentViewId == VIEW_BEFUND)
			{
				ret = DtBefund.DeleteRecord(record as RecordBefund);
			}
			else if (currentViewId == VIEW_PREISE)
			{
				// Without DtPreise, ret is null and no messages are produced.
				ret = DtPreise?.DeleteRecord(record as RecordArbeit);
			}
			else if(currentViewId == VIEW_BANKEINZUG)
			{
				ret = DtKunde.LastschriftLoeschen();
			}
			else
			{
				return;
			}

			updatesPending = false;

			// One message per nonzero counter. For example, CntDeletes 2 with Name "X" logs "2 X
			// gelöscht" as message 101.
			if (ret != null && ret.CntUpdates > 0)
			{
				InvokeStatusMessage(101, ret.CntUpdates.ToString() + " " + ret.Name + " geändert");
			}

			if (ret != null && ret.CntInserts > 0)
			{
				InvokeStatusMessage(101, ret.CntInserts.ToString() + " " + ret.Name + " neu angelegt");
			}

			if (ret != null && ret.CntDeletes > 0)
			{
				InvokeStatusMessage(101, ret.CntDeletes.ToString() + " " + ret.Name + " gelöscht");
			}
		}

		#region public PostUpdates()
		/// <summary>
		/// Posts the visible view's changes in one transaction under the shared lock. A non-empty
		/// staff note is written to the object first, in the same transaction. The views for work,
		/// inspection or prices, measurement and direct debit also rewrite the status file, and
		/// after the lock is released they clear prices and start a sync. All other handled views
		/// return true right after their messages.
		/// </summary>
		public bool PostUpdates(int currentVisible, UnterschriftData unterschrift)
		{
			lock (ThisLock)
			{
				using (var conn = DbConn.OpenDataConnection())
				{
					using (IDataTransaction trans = conn.GetDataTransaction(false))
					{
						// This local postLog hides the field of the same name. For the work view
						// it receives the field, because ArbeitEintragen returns it.
						PostLog postLog;
						bool reportLog = false;

						if (!string.IsNullOrEmpty(unterschrift.Mitarbeiternotiz))
						{
							(DtObjekt.Objekt[0]).Mitarbeiternotiz = unterschrift.Mitarbeiternotiz;
							DtObjekt.Post(trans);
						}

						if (currentVisible == VIEW_KEHRUNG)
						{
							postLog = ArbeitEintragen(trans, unterschrift);
							reportLog = true;
						}
						else if (currentVisible == VIEW_UEBERPRUEFUNG || currentVisible == VIEW_PREISE)
						{
							postLog = UeberpruefungEintragen(trans, unterschrift);
							reportLog = true;
						}
						else if (currentVisible == VIEW_MESSUNG)
						{
							postLog = MessungEintragen(trans, unterschrift);
							reportLog = true;
						}
						else if (currentVisible == VIEW_BANKEINZUG)
						{
							// Direct debit needs data request 60 to succeed first. On failure its
							// message is shown and false is returned before the debit is created.
							ControllerBase.DataRequestEventArgs LSiD = new ControllerBase.DataRequestEventArgs(60);

							if (!controller.InvokeDataRequest(LSiD))
							{
								controller.DisplayMessage(LSiD.Message, "Fehler");
								return false;
							}

							postLog = DtKunde.LastschriftErstellen(trans,unterschrift);
							reportLog = true;
						}
						else if (currentVisible == VIEW_MANGEL)
						{
							// The defect view always records a fixed note. A status of 0 becomes
							// BEARBSTATUS_KK. The completion entry from AenderungEintragen must be
							// posted before the defects, and its failure aborts with false.
							unterschrift.Notiz = "Mängel bearbeitet bzw. behoben.";
							if (unterschrift.StatusId == 0)
								unterschrift.StatusId = BEARBSTATUS_KK;

							if (!AenderungEintragen(trans,unterschrift))
							{
								return false;
							}
							
							postLog = DtMangel.Post(trans);
						}
						else if (currentVisible == VIEW_NOTIZ)
						{
							postLog = DtNotiz.Post(trans);
						}
						else if (currentVisible == VIEW_TERMIN)
						{
							postLog = DtEvidenz.Post(trans);
						}
						else if (currentVisible == VIEW_FANG)
						{
							postLog = DtFaenge.Post(trans);
						}
						else if (currentVisible == VIEW_FEUER)
						{
							postLog = DtAnlage.Post(trans);
						}
						else if (currentVisible == VIEW_PARTEI)
						{
							postLog = DtPartei.Post(trans);
						}
						else if (currentVisible == VIEW_OBJEKT)
						{
							postLog = DtObjekt.Post(trans);
						}
						else if (currentVisible == VIEW_INFO)
						{
							postLog = DtObjekt.Post(trans);
						}
						else if (currentVisible == VIEW_FOTOS)
						{
							postLog = DtBefund.Post(trans);
						}
						else
						{
							// Views without a posting branch return true with nothing posted for
							// the view itself. A staff note may still have been written above.
							return true;
						}

						updatesPending = false;

						if (postLog != null)
						{
							// A failed log rolls back the whole transaction, including any staff
							// note, and returns false without rewriting the status file or
							// syncing.
							if (postLog.Error)
							{
								InvokeStatusMessage(1003, "Fehler beim Eintragen der Arbeit");
								InvokeStatusMessage(-101, "Fehler: " + postLog.Titel);
								trans.Rollback();
								return false;
							}

							if (!string.IsNullOrEmpty(postLog.Titel))
							{
								InvokeStatusMessage(101, postLog.Titel);
							}

							if (postLog.CntUpdates > 0)
							{
								InvokeStatusMessage(101, postLog.CntUpdates.ToString() + " " + postLog.Name + " geändert");
							}

							if (postLog.CntInserts > 0)
							{
								InvokeStatusMessage(101, postLog.CntInserts.ToString() + " " + postLog.Name + " neu angelegt");
							}

							if (postLog.CntDeletes > 0)
							{
								InvokeStatusMessage(101, postLog.CntDeletes.ToString() + " " + postLog.Name + " gelöscht");
							}
						}

						if (!reportLog)
						{
							return true;
						}

						// Reached only by the report views, after all counters have been logged.
						logging.CreateStatusFile(DevInfo.Config);
					}
				}
			}

			// Runs after the lock and the connection are released, and only after a successful
			// post of a report view.
			controller.InvokeNotifyChange(DCID_CLEARPREISE, null);
			controller.HandleAction(SRV_SYNC, null);

			return true;
			#endregion
		}

		/// <summary>
		/// Stores a captured signature on the matching completion record and then creates the order
		/// through DtPreise, all in one transaction. Any failure rolls everything back.
		/// </summary>
		public bool PostFormular(IRecTe termin,UnterschriftData unterschrift)
		{
			PostLog p = new PostLog() { Error = false };

			lock (ThisLock)
			{
				using (var conn = DbConn.OpenDataConnection())
				{
					using (IDataTransaction trans = conn.GetDataTransaction(false))
					{
						// Signature data of 500 bytes or less, or none at all, is not stored.
						// Order creation still follows.
						if ((unterschrift.Unterschrift != null) && ((byte[])unterschrift.Unterschrift).Length > 500)
						{
							// Unterschriftdaten in nächstem Erledigungstermin speichern
							IRecTerminErledigt ter = termin as IRecTerminErledigt;
							if (ter == null)
							{
								// When the appointment is not itself a completion record, the
								// completion is loaded from TERMINERLEDIGT by Erledigtid. Without
								// an Erledigtid, no signature is stored.
								if(termin.Erledigtid != null)
								{
									var descr = tableDefinition.GetTableDescription("TERMINERLEDIGT");
									descr.SqlCondition = "WHERE ID = @Id";
									descr.GetParameterByName("@Id").Value = termin.Erledigtid;

									RecordList<RecordTerminErledigt> list = new RecordList<RecordTerminErledigt>(trans, descr);
									if (list.Any()) ter = list[0];
								}
							}

							if(ter != null)
							{
								// The raw data is turned into a bitmap and then into a signed
								// image. The completion date is used, or the signature date when
								// that is null. The replaced value in unterschrift also reaches
								// the order creation below.
								var smallImage = ClassSignature.GetBitmapFromData((byte[])unterschrift.Unterschrift, unterschrift.Datum);

								unterschrift.Unterschrift = ClassSignature.GetSignedSignature(smallImage, ter.Datum ?? unterschrift.Datum);

								// Three slots act as a short history: the new signature always
								// goes into Unterschrift and older ones move down. For example, A,
								// null, null becomes new, A, null. When all three are filled, none
								// of them changes.
								if (ter.Unterschrift == null)
									ter.Unterschrift = (byte[])unterschrift.Unterschrift;
								else if (ter.Unterschrift2 == null)
								{
									ter.Unterschrift2 = ter.Unterschrift;
									ter.Unterschrift = (byte[])unterschrift.Unterschrift;
								}
								else if (ter.Unterschrift3 == null)
								{
									ter.Unterschrift3 = ter.Unterschrift2;
									ter.Unterschrift2 = ter.Unterschrift;
									ter.Unterschrift = (byte[])unterschrift.Unterschrift;
								}
								unterschrift.TerminErledigt = ter;

								// A missing year is filled from the master record, or from the
								// current year; masterRecord must be set for this line.
								if (!ter.Jahr.HasValue) ter.Jahr = masterRecord.Jahr ?? (short)DateTime.Today.Year;

								p.Error = !trans.PostUpdates(ter);
							}
						}

						if(!p.Error)
						{
							// Skipped when storing the signature failed. A null DtPreise counts as
							// success.
							p.Error = !(DtPreise?.ErstelleAuftrag(trans, termin.Terminid, termin.Erledigtid, unterschrift) ?? true);
						}

						if (p.Error)
						{
							InvokeStatusMessage(1003, "Fehler beim Anlegen des Auftrags für Formularerfassung");
							InvokeStatusMessage(-101, "Fehler: " + p.Titel);
							trans.Rollback();
							return false;
						}
					}
				}
			}

			controller.InvokeNotifyChange(DCID_CLEARPREISE, null);
			controller.HandleAction(SRV_SYNC, null);

			return !p.Error;
		}
		#region private AenderungEintragen(UnterschriftData unterschrift)
		/// <summary>
		/// Writes a completion record with appointment type 0 for the defect view. It uses the next
		/// id, the master object and year, the month kept from GetObjekt and the configured
		/// "Ausfuehrender" user property. It then points the templates at this record and
		/// recalculates the work status.
		/// </summary>
		private bool AenderungEintragen(IDataTransaction trans, UnterschriftData unterschrift)
		{
			byte[] sig = null;
			if (unterschrift.Unterschrift != null)
			{
				sig = (byte[])unterschrift.Unterschrift;
			}

			RecordTerminErledigt rTermin = new RecordTerminErledigt()
			{
				Id = GetNextId(trans),
				Objekt = MasterRecord.Objekt,
				Datum = unterschrift.Datum,
				Jahr = masterRecord.Jahr ?? (short)DateTime.Today.Year,
				Mitarbeiter = ((DevInfo.Config as IConfiguration)?.GetUserProperty("Ausfuehrender")).ToString(),
				Zeit = null,
				Termintyp = 0,
				Statusid = unterschrift.StatusId,
				Monat = kehrmonat,
				UpdateState = RecordBase.UpdateStates.Insert,
				Unterschrift = sig,
				Utext = unterschrift.Notiz,
				Bemerkung = unterschrift.Bemerkung,
				Table = tableDefinition.GetTableDescription("TERMINERLEDIGT")
			};

			// Templates prefer the TERMINERLEDIGT table with appointment type "0", keyed to the
			// new completion id and the current installation and measurement.
			if (DtVorlagen != null)
			{
				DtVorlagen.BefundParams = new PDF.Engine.BefundParams(controller)
				{
					Preferred = new Dictionary<string, string> { { "TABLE", "TERMINERLEDIGT" }, { "TERMINTYP", rTermin.Termintyp.ToString() } }
					,ErledigtId = rTermin.Id
					,TerminId = rTermin.TerminId
					,ParteiId = rTermin.Parteiid
					,ObjektId = DtObjekt?.Objekt?[0]?.Id
					,Objekt = DtObjekt?.Objekt?[0]?.Objekt
					,FeuerstaetteId = DtAnlage?.GetEditRecord()?.Id
					,MessungId = DtAnlage?.Messung?.Id
				};
			}

			// Set before posting, so the signature data refers to this record even when the post
			// then fails.
			unterschrift.TerminErledigt = rTermin;
			RecordObjekt.Arbeitsstatus = DtLeistung.CalculateArbeitsStatus();

			return trans.PostUpdates(rTermin);
		}
		#endregion
		#region private MessungEintragen(UnterschriftData unterschrift)
		/// <summary>
		/// Posts a measurement completion step by step; each step runs only if all earlier ones
		/// succeeded. On any failure, RecordObjekt is restored from the copy taken at the start.
		/// </summary>
		private PostLog MessungEintragen(IDataTransaction trans, UnterschriftData unterschrift)
		{
			RecordListe recListeOld = new RecordListe();

			recListeOld.CopyFrom(RecordObjekt);

			PostLog p = new PostLog() { Error = true };

			try
			{
				// Umwandlung UI-Status nach Erledigungsstatus
				unterschrift.StatusId = unterschrift.ErledigungsStatus.ToStatusId();

				// A KK status is recorded as NZ for measurements.
				if (unterschrift.StatusId == BEARBSTATUS_KK)
					unterschrift.StatusId = BEARBSTATUS_NZ;

				// May move the signature date to the measurement date before anything is written,
				// so the completion entry below uses the corrected date.
				UnterschriftKorrigieren(unterschrift, DtAnlage.GetEditRecord().Pruefername);

				// Only an OK result saves the measurement. Other results skip saving and go
				// straight on to the completion entry.
				if (unterschrift.StatusId == BEARBSTATUS_OK)
				{
					p = DtAnlage.MessungSpeichern(trans);
				}
				else
				{
					p.Error = false;
				}

				if (!p.Error)
				{
					p.Error = !DtEvidenz.ErledigungEintragen(trans, unterschrift, DtAnlage.Messung?.Id);
					if (!p.Error)
					{
						if (!p.Error)
						{
							p.Error = !DtLeistung.SonderleistungAnlegen(trans, DtEvidenz.GetEditRecord());
						}

						if (!p.Error)
						{
							// Appointment type 3 is set with the date of the last execution and
							// status 101.
							p.Error = !DtEvidenz.TerminstatusSetzen(trans,RecordObjekt, 3,
								DtEvidenz.GetEditRecord().Letztedurchfuehrung,101);
						}

						if (!p.Error)
						{
							// A corrected measurement date creates a measurement-control entry
							// instead of an order.
							if (unterschrift.MessdatumKorrigiert.HasValue)
							{
								DtEvidenz.MesskontrolleAnlegen(trans,unterschrift);
							}
							else
							{
								p.Error = !(DtPreise?.ErstelleAuftrag(
									trans, null, DtEvidenz.Durchfuehrung?.Id, unterschrift) ?? true);
							}
						}

						if (!p.Error && DtEvidenz.Durchfuehrung != null)
						{
							if (DtVorlagen != null)
							{
								// Templates prefer the FEUERSTAETTE table with the installation's
								// fuel type trimmed and upper-cased.
								DtVorlagen.BefundParams = new PDF.Engine.BefundParams(controller)
								{
									Preferred = new Dictionary<string, string>
								{
									{ "TABLE", "FEUERSTAETTE" },
									{ "BRENNSTOFFART", DtAnlage?.GetEditRecord()?.Brennstoffart.Trim().ToUpper() }
								}
									,ErledigtId = DtEvidenz?.Durchfuehrung?.Id
									,TerminId = DtEvidenz?.Durchfuehrung?.TerminId
									,ObjektId = DtObjekt?.Objekt?[0]?.Id
									,Objekt = DtObjekt?.Objekt?[0]?.Objekt
									,ParteiId = DtEvidenz?.Durchfuehrung?.Parteiid
									,FeuerstaetteId = DtAnlage?.GetEditRecord()?.Id
									,MessungId = DtAnlage?.Messung?.Id
								};
							}

							unterschrift.TerminErledigt = DtEvidenz.Durchfuehrung;
						}

						if (!p.Error)
						{
							// Type 3 is above 1, so UpdateMasterRecord copies only the appointment
							// fields and leaves the last sweep date and status alone.
							UpdateMasterRecord(3,
								DtEvidenz.GetEditRecord().Letztedurchfuehrung, 101);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception marks the log as failed and the object status as Undetected. The
				// restore below then runs.
				controller.HandleException(e);
				p.Error = true;
				objektStatus = ObjektStatus.Undetected;
			}

			if (p.Error)
			{
				RecordObjekt.CopyFrom(recListeOld);
			}

			return p;
		}
		#endregion
		#region private UnterschriftKorrigieren(UnterschriftData unterschrift, string pruefername)
		private void UnterschriftKorrigieren(UnterschriftData unterschrift, string pruefername)
		{
			// Applies when the measurement is dated before today or its Pruefer is 11. Without a
			// measurement, both comparisons are false and nothing changes.
			if (DtAnlage.Messung?.Datum?.Date < DateTime.Today || DtAnlage.Messung?.Pruefer == 11)
			{
				// For example, a measurement from three days ago signed today at 10:15 appends
				// today's date and "10:15" to the remark. MessdatumKorrigiert keeps the signing
				// time, and Datum becomes the measurement date.
				unterschrift.Bemerkung = unterschrift.Bemerkung + "\n" + unterschrift.Datum.ToString("dd.MM.yyyy HH:mm");
				unterschrift.Bemerkung = unterschrift.Bemerkung.Trim();
				unterschrift.Notiz = (unterschrift.Notiz + "\n" + pruefername).Trim();
				unterschrift.MessdatumKorrigiert = unterschrift.Datum;
				unterschrift.Datum = DtAnlage.Messung?.Datum ?? unterschrift.Datum;
			}
		}
		#endregion
		#region private UeberpruefungEintragen(UnterschriftData unterschrift)
		/// <summary>
		/// Posts an inspection or price completion. Because p starts with Error true, a failed
		/// completion entry skips every later step. On failure, RecordObjekt is restored from the
		/// saved copy.
		/// </summary>
		private PostLog UeberpruefungEintragen(IDataTransaction trans, UnterschriftData unterschrift)
		{
			PostLog p = new PostLog() { Error = true };
			RecordListe recListeOld = new RecordListe();

			recListeOld.CopyFrom(RecordObjekt);

			try
			{
				// Umwandlung UI-Status nach Erledigungsstatus
				unterschrift.StatusId = unterschrift.ErledigungsStatus.ToStatusId();

				if (unterschrift.StatusId == BEARBSTATUS_KK)
					unterschrift.StatusId = BEARBSTATUS_NZ;

				// An OK result becomes status 104 when there are no defects and 106 when at least
				// one is recorded.
				if (unterschrift.StatusId == BEARBSTATUS_OK)
					unterschrift.StatusId = (short)(DtMangel.Maengel.Count == 0 ? 104 : 106);

				if (DtEvidenz.ErledigungEintragen(trans, unterschrift, null))
				{
					p = DtMangel.UeberpruefungAbschliessen(trans, unterschrift);
				}

				if (!p.Error)
				{
					p.Error = !DtLeistung.SonderleistungAnlegen(trans, DtEvidenz.GetEditRecord());
				}

				if (!p.Error)
				{
					var objekt = DtEvidenz.GetEditRecord();
					// The appointment type is read before the edit record is posted, so that later
					// status and master updates use that value.
					var termintyp = objekt.Termintyp;

					p.Error = !trans.PostUpdates(objekt);

					// An appointment id is passed to order creation only when the edit record is a
					// RecordTermin.
					int? termId = (objekt is RecordTermin ? (objekt as RecordTermin).Id : null);

					// A null appointment type skips setting the appointment status but not order
					// creation.
					if (!p.Error && termintyp != null)
					{
						p.Error = !DtEvidenz.TerminstatusSetzen(trans, RecordObjekt, termintyp, unterschrift.Datum, objekt.Statusid);
					}

					if (!p.Error)
					{
						p.Error = !(DtPreise?.ErstelleAuftrag(trans, termId, DtEvidenz.Durchfuehrung?.Id, unterschrift) ?? true);
					}

					if (!p.Error)
					{
						if (DtVorlagen != null)
						{
							DtVorlagen.BefundParams = new PDF.Engine.BefundParams(controller)
							{
								Preferred = new Dictionary<string, string> { { "TABLE", "TERMINERLEDIGT" }, { "TERMINTYP", DtEvidenz?.Durchfuehrung?.Termintyp?.ToString() } }
								,ErledigtId = DtEvidenz?.Durchfuehrung?.Id
								,TerminId = DtEvidenz?.Durchfuehrung?.TerminId
								,Objekt = DtObjekt?.Objekt?[0]?.Objekt
								,ObjektId = DtObjekt?.Objekt?[0]?.Id
								,ParteiId = DtEvidenz?.Durchfuehrung?.Parteiid
								,FeuerstaetteId = DtAnlage?.GetEditRecord()?.Id
								,MessungId = DtAnlage?.Messung?.Id
							};
						}

						// After success, defects and appointments are re-keyed so that these
						// modules pick up the newly written state.
						DtMangel.PrepareKey(MasterRecord);
						DtEvidenz.PrepareKey(MasterRecord);

						unterschrift.TerminErledigt = DtEvidenz.Durchfuehrung;

						// With type 0 or 1 this also updates the master's last sweep date and
						// status. A null type copies only the appointment fields.
						UpdateMasterRecord(termintyp, unterschrift.Datum, objekt.Statusid);
					}
				}
			}
			catch (Exception e)
			{
				controller.HandleException(e);
				// Cleared so that templates do not use parameters from a failed inspection.
				if(DtVorlagen != null)
				{
					DtVorlagen.BefundParams = null;
				}

				p.Error = true;
				objektStatus = ObjektStatus.Undetected;
			}
			
			if (p.Error)
			{
				RecordObjekt.CopyFrom(recListeOld);
			}

			return p;
		}
		#endregion
		#region private ArbeitEintragen(UnterschriftData unterschriftData)
		/// <summary>
		/// Posts a completed sweep. It writes the completion record, its services, an optional
		/// follow-up appointment, the evidence links, the appointment status and an order, and
		/// commits on success. It fills the field log, which GetObjekt clears, so the title set
		/// here is reported by PostUpdates.
		/// </summary>
		private PostLog ArbeitEintragen(IDataTransaction trans, UnterschriftData unterschriftData)
		{
			string endDatum = string.Empty;
			postLog.Error = false;

			unterschriftData.StatusId = unterschriftData.ErledigungsStatus.ToStatusId();

			// Statuses not listed keep the previous object status and title.
			switch (unterschriftData.ErledigungsStatus)
			{
				case ErledigungsStatus.Undetected:
				case ErledigungsStatus.Erledigt:
					objektStatus = ObjektStatus.KehrungErlolgt;
					postLog.Titel = "Arbeit durchgeführt";
					break;
				case ErledigungsStatus.Kehrversuch:
					objektStatus = ObjektStatus.KehrungNachkehrung;
					postLog.Titel = "Kehrversuch";
					break;
				case ErledigungsStatus.KehrversuchUndNaechstenTerminVereinbart:
					if (unterschriftData.Nachtermin != null)
						endDatum = string.Format("{0:ddMM}", unterschriftData.Nachtermin.Datum);
					objektStatus = ObjektStatus.KehrungNachkehrung;
					postLog.Titel = "Nachkehrtermin vergeben";
					break;
				case ErledigungsStatus.NaechsterTerminVereinbart:
					if (unterschriftData.Nachtermin != null)
						endDatum = string.Format("{0:ddMM}", unterschriftData.Nachtermin.Datum);
					objektStatus = ObjektStatus.KehrungNachkehrung;
					postLog.Titel = "Kehrversuch - Nachkehrtermin vergeben";
					break;
				case ErledigungsStatus.KehrversuchUndKundeNichtErreicht:
					objektStatus = ObjektStatus.KehrungErlolgt;
					postLog.Titel = "Kehrversuch - Kunde nicht erreicht";
					break;
				case ErledigungsStatus.KunsdeHatKehrungVerweigert:
					objektStatus = ObjektStatus.KehrungErlolgt;
					postLog.Titel = "Kehrverweigerung";
					break;
			}

			// Saved so that every failure path can restore the work status recalculated below.
			string arbeitsstatus = RecordObjekt.Arbeitsstatus;

			try
			{
				byte[] sig = null;
				if (unterschriftData.Unterschrift != null)
				{
					sig = (byte[])unterschriftData.Unterschrift;
				}

				// Initializer members run in order, so the id is taken before
				// DtLeistung.ArbeitEintragen writes the services. That call's return value becomes
				// the reference id.
				RecordTerminErledigt rTermin = new RecordTerminErledigt()
				{
					Id = GetNextId(trans),
					Objekt = MasterRecord.Objekt,
					Parteiid = MasterRecord.Parteiid,
					Datum = unterschriftData.Datum,
					Jahr = MasterRecord.Jahr ?? (short)DateTime.Today.Year,
					Mitarbeiter = ((DevInfo.Config as IConfiguration)?.GetUserProperty("Ausfuehrender")).ToString(),
					Zeit = null,
					Termintyp = 1,
					Statusid = unterschriftData.StatusId,
					Monat = RecordObjekt.Monat,
					UpdateState = RecordBase.UpdateStates.Insert,
					Unterschrift = sig,
					Utext = unterschriftData.Notiz,
					Bemerkung = unterschriftData.Bemerkung,
					Table = tableDefinition.GetTableDescription("TERMINERLEDIGT"),
					Referenzid = DtLeistung.ArbeitEintragen(trans,unterschriftData, RecordObjekt.Monat, endDatum, logging)
				};

				if (DtVorlagen != null)
				{
					// Templates prefer the TERMINERLEDIGT table with appointment type "1", keyed
					// to this completion and to the object's current installation and measurement.
					DtVorlagen.BefundParams = new PDF.Engine.BefundParams(controller)
					{
						Preferred = new Dictionary<string, string> { { "TABLE", "TERMINERLEDIGT" }, { "TERMINTYP", rTermin.Termintyp.ToString() } }
						,ErledigtId = rTermin?.Id
						,TerminId = rTermin.TerminId
						,ParteiId = rTermin.Parteiid
						,Objekt = DtObjekt?.Objekt?[0]?.Objekt
						,ObjektId = DtObjekt?.Objekt?[0]?.Id
						,FeuerstaetteId = DtAnlage?.GetEditRecord()?.Id
						,MessungId = DtAnlage?.Messung?.Id
					};
				}

				RecordObjekt.Arbeitsstatus = DtLeistung.CalculateArbeitsStatus();
				bool ok = trans.PostUpdates(rTermin);

				// The early returns on these two failures also skip RecalcErledigt and the finish
				// event at the end.
				if (!ok)
				{
					trans.Rollback();
					RecordObjekt.Arbeitsstatus = arbeitsstatus;
					objektStatus = ObjektStatus.Undetected;
					postLog.Error = true;

					return postLog;
				}

				// Links the posted services to the new completion id, so it must follow the
				// completion insert.
				ok = DtLeistung.PostKehrleistung(trans, rTermin.Id);

				if (!ok)
				{
					trans.Rollback();
					RecordObjekt.Arbeitsstatus = arbeitsstatus;
					objektStatus = ObjektStatus.Undetected;
					postLog.Error = true;

					return postLog;
				}

				// A follow-up appointment of type 1 is written only for the two agreed-appointment
				// results, and only when follow-up data was given.
				if (unterschriftData.ErledigungsStatus == ErledigungsStatus.KehrversuchUndNaechstenTerminVereinbart ||
					unterschriftData.ErledigungsStatus == ErledigungsStatus.NaechsterTerminVereinbart)
				{
					if (unterschriftData.Nachtermin != null)
					{
						RecordTermin recTermin = new RecordTermin
						{
							Datum = unterschriftData.Nachtermin.Datum,
							Vonzeit = unterschriftData.Nachtermin.Vonzeit,
							Biszeit = unterschriftData.Nachtermin.Biszeit,
							Text = unterschriftData.Nachtermin.Text,
							Jahr = MasterRecord.Jahr ?? (short)DateTime.Today.Year,
							Id = GetNextId(trans),
							Mitarbeiter = unterschriftData.Nachtermin.Mitarbeiter,
							Objekt = MasterRecord.Objekt,
							Monat = RecordObjekt.Monat,
							Termintyp = 1,
							UpdateState = RecordBase.UpdateStates.Insert,
							Table = tableDefinition.GetTableDescription("PFLICHTTERMIN"),
						};

						ok = trans.PostUpdates(recTermin);
					}
				}

				if (ok)
				{
					ok = DtEvidenz.ErledigteEvidenzenEintragen(trans, rTermin.Id, RecordObjekt.Id);
				}

				if (ok)
					ok = DtEvidenz.TerminstatusSetzen(trans, RecordObjekt,
						1, unterschriftData.Datum, unterschriftData.StatusId);

				if (ok)
				{
					// An order is created only for a completed or undetected result. Failed
					// attempts and refusals get none.
					if (unterschriftData.ErledigungsStatus == ErledigungsStatus.Erledigt ||
						unterschriftData.ErledigungsStatus == ErledigungsStatus.Undetected)
					{
						ok = DtPreise?.ErstelleAuftrag(
							trans, MasterRecord.TerminId, rTermin.Id, unterschriftData) ?? true;
					}
				}

				if (ok)
				{
					unterschriftData.TerminErledigt = rTermin;
					// Committed here before the master record is updated, so the master changes
					// only reflect data that was actually stored.
					trans.Commit();
					UpdateMasterRecord(1, unterschriftData.Datum, unterschriftData.StatusId);

					RecordObjekt.Statusid = unterschriftData.StatusId;
					// Clears the manual due setting on the master record after a successful sweep.
					MasterRecord.SetManuellFaellig(null);
					updatesPending = false;
				}
				else
				{
					// On failure the status and the last sweep date on the object are cleared, and
					// the work status is restored.
					trans.Rollback();
					objektStatus = ObjektStatus.Undetected;
					RecordObjekt.Statusid = null;
					RecordObjekt.Letztekehrung = null;
					RecordObjekt.Arbeitsstatus = arbeitsstatus;
					InvokeStatusMessage(1003, "Fehler beim Eintragen der Arbeit");
					InvokeStatusMessage(-101, "Fehler beim Eintragen der Arbeit");
					postLog.Error = true;
				}
			}
			catch (Exception e)
			{
				trans.Rollback();
				controller.HandleException(e);
				objektStatus = ObjektStatus.Undetected;
				RecordObjekt.Statusid = null;
				RecordObjekt.Letztekehrung = null;
				RecordObjekt.Arbeitsstatus = arbeitsstatus;
				postLog.Error = true;
			}

			// Reached on success and on the later failures. Failures set the status to Undetected,
			// so only successful completions are counted.
			RecalcErledigt();
			InvokeDataChange(DCID_FINISHOBJEKT, RecordObjekt);

			return postLog;
		}
		#endregion
		#region private UpdateMasterRecord(short? termintyp, DateTime? letzteDurchfuehrung, int? statusId)
		/// <summary>
		/// Copies the appointment fields from RecordObjekt to the master record. The last sweep
		/// date and status are copied only for type 0 or 1; a null type fails the comparison.
		/// </summary>
		private void UpdateMasterRecord(short? termintyp, DateTime? letzteDurchfuehrung, int? statusId)
		{
			if (MasterRecord != null)
			{
				if (termintyp <= 1)
				{
					MasterRecord.Letztekehrung = letzteDurchfuehrung;
					MasterRecord.Statusid = statusId;
				}

				MasterRecord.Letztertermin1 = RecordObjekt.Letztertermin1;
				MasterRecord.Letztertermin2 = RecordObjekt.Letztertermin2;
				MasterRecord.Letztertermin3 = RecordObjekt.Letztertermin3;
				MasterRecord.Letztertermin4 = RecordObjekt.Letztertermin4;
				MasterRecord.Letztertermin5 = RecordObjekt.Letztertermin5;
				MasterRecord.Letztertermin6 = RecordObjekt.Letztertermin6;
				MasterRecord.Letztertermin7 = RecordObjekt.Letztertermin7;
				MasterRecord.Terminstatus = RecordObjekt.Terminstatus;
				MasterRecord.Kehrdatum = RecordObjekt.Kehrdatum;
				MasterRecord.Arbeitsstatus = RecordObjekt.Arbeitsstatus;
			}
		}
		#endregion

		#region private RecalcErledigt()
		private void RecalcErledigt()
		{
			if (ObjektStatus == ObjektStatus.KehrungErlolgt)
			{
				// For example, with a last action yesterday and 7 counted, the count resets to 0
				// and then becomes 1.
				if (letzteAktion.Date < DateTime.Now.Date)
					anzahlHeuteErledigt = 0;

				anzahlHeuteErledigt = AnzahlHeuteErledigt + 1;
				letzteAktion = DateTime.Now;
			}
		}
		#endregion

		public RecordPartei GetPartei(int? id)
		{
			// Returns null when no party has a matching id.
			return DtPartei.Parteien.FirstOrDefault(p => p.Id == id);
		}

		private void InvokeStatusMessage(int messId, string message)
		{
			// Joins object number, name, address and message with "*". Missing object parts stay
			// empty, for example "A*B*C*3 X geändert".
			string allesDrin = RecordObjekt?.Objekt + "*" + RecordObjekt?.Name1 + "*"
				+ RecordObjekt?.StrAdresse + "*" + message;

			// Messages go to the status log with device name, application name and current time,
			// not to an event.
			logging.AddLogMessage(new StatusChangedEventArgs(messId, allesDrin, DevInfo.Config.DeviceName,
				DevInfo.Config.ApplicationName, DateTime.Now));
		}

		#region private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
		private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
		{
			// Each request is answered by name. Unknown names leave the value unchanged.
			// "Settings" is answered only when the configuration is an Android configuration.
			// "Jahr" needs a loaded master record.
			if (e.Name.Equals("Monat"))
			{
				e.Value = kehrmonat;
			}

			else if (e.Name.Equals("Settings") && DevInfo.Config is IAndroidConfiguration)
			{
				e.Value = DevInfo.Config.AndroidSettings;
			}

			else if (e.Name.Equals("UserKehrstring"))
			{
				e.Value = DevInfo.Config.GetUserProperty("UserKehrstring");
			}

			else if (e.Name.Equals("VerwendeKehrkennung"))
			{
				e.Value = DevInfo.Config.GetUserProperty("VerwendeKehrkennung");
			}

			else if (e.Name.Equals("Jahr"))
			{
				e.Value = MasterRecord.Jahr ?? (short)DateTime.Today.Year;
			}

			else if (e.Name.Equals("Partei"))
			{
				e.Value = DtPartei.Parteien.FirstOrDefault(p => p.Id == e.Id);
			}

			else if (e.Name.Equals("MobileOptions"))
			{
				try
				{
					var optionsString = (DevInfo.Config as IConfiguration)?.GetUserProperty("MOBILE_OPTIONS")?.ToString();

					// An empty or unparsable option string gives the default 0xC.
					e.Value = string.IsNullOrEmpty(optionsString) ? 0xC : int.Parse(optionsString);
				}
				catch(Exception)
				{
					e.Value = 0xC;
				}
			}

			else if (e.Name.Equals("Kehrmonate"))
			{
				// Twelve characters, one per month. A month becomes "T" when any service's sweep
				// string has something other than "F" there. For example, a single service
				// "FFTFFFFFFFFF" yields "FFTFFFFFFFFF".
				string kehrmonate = "FFFFFFFFFFFF";
				foreach (RecordLeistung rec in DtLeistung.Leistungen)
				{
					for (int m = 0; m < 12; m++)
					{
						if (rec.Kehrung[m] != 'F')
							kehrmonate = kehrmonate.ChangeChar('T', m);
					}
				}
				e.Value = kehrmonate;
			}

			else if (e.Name.Equals("Routenmonate"))
			{
				// Needs a loaded object, because the route is read from its first row.
				e.Value = GetRoutenmonate(DtObjekt.Objekt[0].Route);
			}

			else if (e.Name.Equals("Zuordnung"))
			{
				e.Value = DtAnlage?.GetMangelZuordnung(sender);
			}
		}
		#endregion

		/// <summary>
		/// Builds a twelve-character month mask for a route and the configured employee. TERMIN1 to
		/// TERMIN12 of the first result row each give "T" when not DBNull. For example, only
		/// TERMIN3 set yields "FFTFFFFFFFFF". A null route or an empty result gives all "F".
		/// </summary>
		private object GetRoutenmonate(int? route)
		{
			if(route == null)
			{
				return "FFFFFFFFFFFF";
			}

			TableDescription tablDef = tableDefinition.GetTableDescription("ROUTENTERMINE");
			tablDef.GetParameterByName("@Route").Value = route;
			tablDef.GetParameterByName("@Mitarbeiter").Value = DevInfo.Config.GetUserProperty("Mitarbeiter");

			RecordList<RecordFields> lList = new RecordList<RecordFields>();

			DbConn.QuickFill(tablDef, lList);

			StringBuilder erg = new StringBuilder();

			if(lList.Count > 0)
			{
				for(int i = 1; i < 13; i++)
				{
					erg.Append(lList[0].GetValue("TERMIN" + i.ToString()) != DBNull.Value ? "T" : "F");
				}

				return erg.ToString();
			}

			return "FFFFFFFFFFFF";
		}
	}
}
