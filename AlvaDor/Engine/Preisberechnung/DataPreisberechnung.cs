/*
 * Computes the price of a job for one object. For each RecordLeistung it looks up a tariff price
 * by tariff number and the object's Preisklasse. It builds RecordMonatspreise rows that carry
 * twelve monthly Kehrart and Stk slots, adds special-work, linked-tariff, object-fee, extra-catch
 * and minimum-fee rows, and sums them per month into Netto, Ust and Brutto. Calculate clears all
 * per-run state, fills Monatspreise, turns the months in range into one RecAuftrag with
 * RecordArbeit lines, then may append a rounding line and a balance line. SchreibeAuftrag writes
 * the order and lines in a caller's transaction, and every posted line passes through
 * ArbeitenPostChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine.Preisberechnung
{
	public class DataPreisberechnung : DataModulBase, IPreisberechnung, IPreise
    {
		/// <summary>
		/// Option values read once, in the constructor via LoadOptions, and kept fixed for the
		/// lifetime of this instance.
		/// </summary>
		private class Preisberechnungsoptionen
		{
			public string TextMindestgebuehr { get; }

			public string TextObjektgebuehr { get; }

			public string TextPauschale { get; }

			public string TextAusbrennen { get; }

			public bool PreiseBrutto { get; }

			public int Kassakonto { get; }

			public bool VerweigerungVerrechnen { get; }

			public bool VerweigerungObjektgebuehr { get; }

			public bool TirolGelbAlsVorgeseheneKehrung { get; }

			public bool ObjektgebZumErstenKehrmonat { get; }

			public int LeistBezTarif { get; }

			public int SummeRunden { get; }

			public string TextRunden { get; }

			public Preisberechnungsoptionen(DbController cont, IDataOptionen dmOptionen)
			{
				TextObjektgebuehr = dmOptionen.GetStrOption("BEZOBJEKTGEB");
				TextMindestgebuehr = dmOptionen.GetStrOption("BEZMINDESTGEB");
				TextPauschale = dmOptionen.GetStrOption("BEZPAUSCHALE");
				TextAusbrennen = dmOptionen.GetStrOption("RD_TXTAUSBRENNEN");
				PreiseBrutto = dmOptionen.GetBoolOption("BRUTTO");
				VerweigerungVerrechnen = dmOptionen.GetBoolOption("CALC_VERWEIGERUNG");
				// VerweigerungObjektgebuehr can only be true when VerweigerungVerrechnen is false,
				// so at most one of the two flags is set; GetKehrart and GetValidObjGebChars rely
				// on this when they test them.
				VerweigerungObjektgebuehr = !VerweigerungVerrechnen && dmOptionen.GetBoolOption("CALC_VERWOBJ");
				TirolGelbAlsVorgeseheneKehrung = dmOptionen.GetBoolOption("PLANKEHRUNG_TIROL");
				ObjektgebZumErstenKehrmonat = dmOptionen.GetBoolOption("R_OBJGEBVOLL");
				// Falls back to account 153 when the current user record has no Kassakonto.
				Kassakonto = ((cont.DevInfo.DbLoader.DieserAnwender.Kassakonto != null) ? cont.DevInfo.DbLoader.DieserAnwender.Kassakonto.Value : 153);
				// A missing integer option becomes 0, which means tariff names are not used as
				// labels here and, for SummeRunden, no rounding line is added.
				LeistBezTarif = dmOptionen.GetIntOption("LEISTBEZ_TARIF").GetValueOrDefault();
				SummeRunden = dmOptionen.GetIntOption("SUMME_RUNDEN").GetValueOrDefault();
				TextRunden = dmOptionen.GetStrOption("TXT_RUNDUNG");
			}
		}

		private readonly IDataErschwernisse dmErschwernisse;

		private readonly RecordList<RecordTarifPreis> preise;

		/// <summary>
		/// Set when a tariff type 25 service has added its extra Erschwernis row, so at most one
		/// such row is created per calculation; InternalClearListen resets it.
		/// </summary>
		private bool erschwernisKaerntenVergeben;

		/// <summary>
		/// Set to the requested month by Calculate and raised to the highest Kehrmonat of done
		/// services in the flat-rate path; it bounds the end month of a flat-rate order.
		/// </summary>
		private short maxKehrmonat;

		/// <summary>
		/// Written to the order's Objgebmonat when it is larger than the object's stored value; 0
		/// after clearing means no object fee set it.
		/// </summary>
		private short nextObjGebMonat;

		/// <summary>
		/// Per-month flags, index 0 for month 1, marking months that carry an object fee. It is
		/// null after clearing until GetOoeObjektgebuehrMonate or the flat-rate default creates it,
		/// and within a run flags are only ever switched on.
		/// </summary>
		private bool[] objGebMonate;

		private Preisberechnungsoptionen optionen;

        /// <summary>
        /// Passed to Kehrpreis when choosing which months produce order lines, and when true it
        /// stops ObjektgebuehrZumKehrmonat from moving the object fee.
        /// </summary>
        public bool Proberechnung { get; set; }

        public RecordList<RecordMonatspreise> Monatspreise { get; }

		public RecordList<RecordSumme> Summen { get; }

		public RecordList<RecordArbeit> Arbeiten { get; }

		public RecordList<RecAuftrag> Auftrag { get; }

		/// <summary>
		/// Unrounded sum of the lines' Netto.
		/// </summary>
		public double Netto => Arbeiten.Sum((RecordArbeit arbeit) => arbeit.Netto);

		/// <summary>
		/// Sum of the lines' Brutto rounded to two decimals; InternalCalcRundung rounds further
		/// from this value.
		/// </summary>
		public double Brutto => Math.Round(Arbeiten.Sum((RecordArbeit arbeit) => arbeit.Brutto), 2);

		/// <summary>
		/// Binds the record lists to tables chosen by database version. Hooking OnPostChanges makes
		/// every posted Arbeit go through ArbeitenPostChanges, which does the actual per-record
		/// post.
		/// </summary>
		public DataPreisberechnung(DbController cont)
			: base(cont)
		{
			Summen = new RecordList<RecordSumme>();
			Monatspreise = new RecordList<RecordMonatspreise>();
			preise = new RecordList<RecordTarifPreis>(base.DbConn, TableFactoryPreisberechnung.GetTablePreise(base.DevInfo.DbLoader.DbVersion));
			Arbeiten = new RecordList<RecordArbeit>(base.DbConn, TableFactoryPreisberechnung.GetTableArbeit(base.DevInfo.DbLoader.DbVersion));
            Arbeiten.OnPostChanges += ArbeitenPostChanges;
            Auftrag = new RecordList<RecAuftrag>(base.DbConn, TableFactoryPreisberechnung.GetTableAuftrag(base.DevInfo.DbLoader.DbVersion));
			// A direct cast, so a module of another type from the provider throws here.
			dmErschwernisse = (IDataErschwernisse)base.Controller.DataProvider.GetDataModul("Erschwernisse");
			LoadOptions();
		}

		/// <summary>
		/// The order of steps matters: lists are cleared first, Monatspreise must be complete
		/// before order lines are built from it, and rounding uses the Brutto of those lines before
		/// the balance line is added, so a balance never takes part in rounding.
		/// </summary>
		public void Calculate(IRecObjektPreis objekt, IList<RecordLeistung> leistungen, short monat, bool barzahlung)
		{
			// The transaction is handed down only to GetPreis lookups during the calculation.
			using (IDataConnection dc = base.DbConn.OpenDataConnection())
			{
				using (IDataTransaction trans = dc.GetDataTransaction(usecount: false))
				{
					InternalClearListen();
					maxKehrmonat = monat;
					InternCalcMonatsbetrag(objekt, leistungen, trans);
					InternalAuftragAusMonatspreisen(objekt, monat);
					InternalCalcRundung();
					if (barzahlung)
					{
						InternalAddSaldo(objekt);
					}
				}
			}
		}

		/// <summary>
		/// Writes the first Auftrag and all Arbeiten inside the caller's transaction, and returns
		/// true without writing when Calculate produced no order. Ids come from GetNextId in the
		/// same transaction. The order is posted first so its Id can be copied into each line, and
		/// the current user record, from which GetAuftragNr took the order number, is posted last.
		/// Any false result stops the later posts.
		/// </summary>
		public bool SchreibeAuftrag(IDataTransaction trans, int? terminId, int? erledigtId, string belegNr, double? bezahlt, double rabatt)
		{
			if (Auftrag.Count == 0)
			{
				return true;
			}
			try
			{
				Auftrag[0].Id = base.GetNextId(trans);
				Auftrag[0].Erledigtid = erledigtId;
				Auftrag[0].Terminid = terminId;
				Auftrag[0].Bezahlt = null;
				Auftrag[0].Belegnr = belegNr;
				Auftrag[0].Bezahlt = bezahlt;
				// Isbrutto becomes 3 whenever a paid amount is given, even when CreateNewAuftrag
				// chose 2.
				if (bezahlt.HasValue)
				{
					Auftrag[0].Isbrutto = 3;
				}
				Auftrag[0].Kassakonto = optionen.Kassakonto;
				Auftrag[0].UpdateState = RecordBase.UpdateStates.Insert;
				// A discount under one cent in magnitude is ignored. Otherwise a negative line is
				// appended before the lines are posted, so it also receives an Id and Auftragid.
				if (Math.Abs(rabatt) > 0.01)
				{
					InsertRabattAbsolut(rabatt);
				}
				bool success = Auftrag.Post(trans);
				if (success)
				{
					foreach (RecordArbeit arbeit in Arbeiten)
					{
						arbeit.Id = base.GetNextId(trans);
						arbeit.Auftragid = Auftrag[0].Id;
						arbeit.UpdateState = RecordBase.UpdateStates.Insert;
					}
					success = Arbeiten.Post(trans);
				}
				TableDescription table = QuaneNo.Base.TableFactory.GetTableAnwender(base.DevInfo.DbLoader.DbVersion);
				if (success)
				{
					success = trans.PostUpdates(table, base.DevInfo.DbLoader.DieserAnwender);
				}
				return success;
			}
			catch (Exception ex)
			{
				// Exceptions go to the controller's handler and are reported as false; this method
				// does not roll back trans itself.
				Exception exception = ex;
				base.Controller.HandleException(exception);
				return false;
			}
		}

		/// <summary>
		/// Returns null for a null object. A missing Jahr falls back to the current year for the
		/// record, but GetAuftragNr still receives the object's Jahr as it is, possibly null.
		/// Isbrutto is 3 for brutto prices and 2 otherwise.
		/// </summary>
		public RecAuftrag CreateNewAuftrag(IRecObjektPreis objekt, short vonMonat, short bisMonat)
		{
			if (objekt == null)
			{
				return null;
			}
			return new RecAuftrag
			{
				Objekt = objekt.Objekt,
				Jahr = (objekt.Jahr ?? ((short)DateTime.Today.Year)),
				Auftragsnr = GetAuftragNr(objekt.Jahr),
				Firma = objekt.Firma,
				Kunde = objekt.Kunde,
				Ertragsgruppe = 300001,
				Termintyp = 1,
				Vonmonat = vonMonat,
				Bismonat = bisMonat,
				Objgebmonat = objekt.ObjGebMonat,
				Isbrutto = (optionen.PreiseBrutto ? ((short)3) : ((short)2)),
				Kassakonto = optionen.Kassakonto
			};
		}

		/// <summary>
		/// Returns the first matching row, or null when none is found. Because preise is cleared
		/// and reloaded on each call, a returned record is no longer in preise once GetPreis is
		/// called again.
		/// </summary>
		public RecordTarifPreis GetPreis(IDataTransaction trans, string tarifNr, int preisklasse)
		{
			preise.Clear();
			preise.Table.GetParameterByName("@Tarif").Value = tarifNr;
			preise.Table.GetParameterByName("@Preisklasse").Value = preisklasse;
			preise.Load(trans);
			if (preise.Count <= 0)
			{
				return null;
			}
			return preise[0];
		}

		/// <summary>
		/// For lines marked Extra it first writes an EMobilechanges entry describing the change,
		/// then posts the line itself. If the entry fails to post, the &amp;&amp; short-circuits,
		/// the line is not posted and false is returned. Lines that are not Extra are posted
		/// without an entry.
		/// </summary>
		private bool ArbeitenPostChanges(object sender, PostEventArgs<IRecBase> e)
		{
			IDataTransaction trans = e.Transaction;
			RecordArbeit arbeit = e.Record as RecordArbeit;
			bool success = true;
			if (arbeit?.Extra == true)
			{
				var changes = new EMobilechanges
				{
					Table = TableFactory.GetTableMobilechanges(base.DevInfo.DbLoader.DbVersion)
				};
				changes.Id = base.GetNextId(trans);
				changes.Datum = DateTime.Now;
				changes.Idrange = base.DevInfo.DbLoader.DieserAnwender.Idrange;
				// Stores the Arbeit's UpdateState as a number so the entry records whether it was
				// an insert, update or delete.
				changes.State = (short)arbeit.UpdateState;

				var newEntry = changes;

				// FillChangesEntry rejects lines without an Id; in that case no entry is written
				// but the line is still posted.
				if (FillChangesEntry(newEntry, arbeit))
				{
					success = trans.PostUpdates(newEntry);
				}
			}
			return success && trans.PostUpdates(arbeit);
		}

		/// <summary>
		/// Returns false unless the record is an Extra Arbeit with an Id. Otherwise it fills the
		/// reference id, the first order's Objekt and table id 87, plus a message with tariff,
		/// description and Brutto formatted as currency in the current culture. Any other
		/// UpdateState leaves Msg unset but still returns true.
		/// </summary>
		private bool FillChangesEntry(EMobilechanges eMobilechanges, IRecBase record)
		{
			RecordArbeit leistung = record as RecordArbeit;
			if (leistung != null && leistung.Extra && leistung.Id.HasValue)
			{
				eMobilechanges.Referenzid = leistung.Id;
				eMobilechanges.Objekt = Auftrag[0]?.Objekt;
				eMobilechanges.Tabid = 87;
				switch (leistung.UpdateState)
				{
					case RecordBase.UpdateStates.Insert:
						eMobilechanges.Msg = "Neue Auftragsposition angelegt: " + leistung.Tarif + " " + leistung.Bezeichnung + " " + $"{leistung.Brutto:c}";
						break;
					case RecordBase.UpdateStates.Delete:
						eMobilechanges.Msg = "Auftragsposition gelöscht: " + leistung.Tarif + " " + leistung.Bezeichnung + " " + $"{leistung.Brutto:c}";
						break;
					case RecordBase.UpdateStates.Update:
						eMobilechanges.Msg = "Auftragsposition geändert: " + leistung.Tarif + " " + leistung.Bezeichnung + " " + $"{leistung.Brutto:c}";
						break;
				}
				return true;
			}
			return false;
		}

		private void LoadOptions()
		{
			IDataOptionen dmOptionen = (IDataOptionen)base.Controller.DataProvider.GetDataModul("Optionen");
			optionen = new Preisberechnungsoptionen(base.Controller, dmOptionen);
		}

		/// <summary>
		/// Appends a discount line after the last line, copying that line's VAT rate, or 20 when
		/// there are no lines.
		/// </summary>
		private void InsertRabattAbsolut(double rabatt)
		{
			RecordArbeit zeile = ((Arbeiten.Count > 0) ? Arbeiten[Arbeiten.Count - 1] : null);
			RecordArbeit rabattZeile = new RecordArbeit
			{
				Lfdnr = (short)((zeile?.Lfdnr ?? 0) + 1),
				Tariftyp = 0,
				Extra = false,
				Bezeichnung = "Rabatt",
				Stk = 1f,
				Anzahl = 1f,
				Kontoname = 150,
				Ustproz = (zeile?.Ustproz ?? 20f)
			};
			// rabatt is treated as gross and turned into a negative net price, e.g. rabatt 12 at
			// 20 % gives Hlpreis -10.
			rabattZeile.Hlpreis = -rabatt / (1f + rabattZeile.Ustproz.GetValueOrDefault() / 100f);
			Arbeiten.Add(rabattZeile);
		}

		private string GetAuftragNr(short? Jahr)
		{
			return base.DevInfo.DbLoader.DieserAnwender.GetAuftragNr(Jahr);
		}

		/// <summary>
		/// Resets all per-run state. objGebMonate must become null so the flat-rate default and
		/// GetOoeObjektgebuehrMonate start from an empty set of months.
		/// </summary>
		private void InternalClearListen()
		{
			Auftrag.Clear();
			Monatspreise.Clear();
			Summen.Clear();
			Arbeiten.Clear();
			erschwernisKaerntenVergeben = false;
			objGebMonate = null;
			nextObjGebMonat = 0;
		}

		/// <summary>
		/// Two paths. With a Pauschalbetrag only one flat-rate row is built. Otherwise each done
		/// service that has a tariff gets its rows, and the object fee collected across all
		/// services is finished after the loop. Both paths end by adding the Netto, Ust and Brutto
		/// sums.
		/// </summary>
		private void InternCalcMonatsbetrag(IRecObjektPreis objekt, IList<RecordLeistung> leistungen, IDataTransaction trans)
		{
			RecordMonatspreise objektgebuehr = null;
			if (objekt.Pauschalbetrag.HasValue)
			{
				InternalCalcObjektpauschale(objekt, leistungen);
			}
			else
			{
				foreach (RecordLeistung leistung in leistungen)
				{
					// Services with no tariff for the object's Preisklasse, and services not done,
					// add nothing.
					RecordTarifPreis tarif = GetPreis(trans, leistung.Tarif, objekt.Preisklasse);
					if (tarif == null || !leistung.Gemacht)
					{
						continue;
					}
					bool istSonderpreis = false;
					InternalCalcLeistung(objekt, leistung, tarif);
					// A '2' month adds a special-work row. For tariff type 26 the linked tariff is
					// priced here together with its own special row, and the 'O' step below is
					// then skipped so it is not priced twice.
					if (leistung.KehrungGemacht.Contains("2"))
					{
						InternalCalcSonderpreis(objekt, leistung, tarif);
						if (tarif.Preis.Tariftyp == 26)
						{
							InternalCalcVerbundpreis(objekt, leistung, tarif, trans);
							istSonderpreis = true;
						}
					}
					if (!istSonderpreis && leistung.KehrungGemacht.Contains("O"))
					{
						InternalCalcVerbundpreis(objekt, leistung, tarif, trans);
					}
					// objektgebuehr is shared across services by ref: the first qualifying service
					// creates it, and later ones update its price, month and monthly units.
					InternalCalcObjektgebuehr(objekt, leistung, tarif, ref objektgebuehr);
				}
				if (objektgebuehr != null)
				{
					// Tariftyp 1 marks a fee from the type 6/7/21/25 branch. Without
					// ObjektgebZumErstenKehrmonat the fee is spread evenly over all flagged
					// months. With it, nextObjGebMonat becomes 12 and, outside a trial run and
					// when AbrMonat is 0, the fee is placed only in the Kehrmonat.
					if (objektgebuehr.Tariftyp == 1)
					{
						nextObjGebMonat = (short)(optionen.ObjektgebZumErstenKehrmonat ? 12 : objektgebuehr.Kehrmonat);
						if (!optionen.ObjektgebZumErstenKehrmonat)
						{
							AufteilenObjektgebuehr(objektgebuehr);
						}
						else if (!Proberechnung && objektgebuehr.AbrMonat == 0)
						{
							ObjektgebuehrZumKehrmonat(objektgebuehr);
						}
					}
					else
					{
						nextObjGebMonat = objektgebuehr.Kehrmonat;
					}
					Monatspreise.Add(objektgebuehr);
				}
				// These run after all rows exist: extra catches read the type 9 and type 10 rows,
				// and the minimum-fee check compares against the monthly sum of rows that have a
				// MindestPreis.
				StmkCalcZusatzfaenge();
				StmkCalcMindestkehrgebuehr();
			}
			InternalCalcSummen(out var netto, out var brutto, out var ust, Monatspreise);
			Summen.Add(netto);
			Summen.Add(ust);
			Summen.Add(brutto);
		}

		/// <summary>
		/// Builds one flat-rate row whose Pauschalbetrag is divided by the number of charged units.
		/// Flags from every service, done or not, are collected first, while maxKehrmonat is raised
		/// only by done services.
		/// </summary>
		private void InternalCalcObjektpauschale(IRecObjektPreis objekt, IList<RecordLeistung> leistungen)
		{
			foreach (RecordLeistung l in leistungen)
			{
				GetOoeObjektgebuehrMonate(l.KehrungGemacht, null, false);
				if (l.Gemacht)
				{
					maxKehrmonat = Math.Max(maxKehrmonat, l.Kehrmonat);
				}
			}
			// When no service flags a month, the default charged months are 1, 4, 7 and 10.
			if (objGebMonate == null)
			{
				objGebMonate = new bool[12] { true, false, false, true, false, false, true, false, false, true, false, false };
			}
			RecordMonatspreise pauschale = new RecordMonatspreise
			{
				Bezeichnung = optionen.TextPauschale,
				AbrMonat = objekt.AbrMonat,
				Tariftyp = 4,
				Kontoname = 150,
				Zuschlag = objekt.Rabatt,
				HlPreis = objekt.Pauschalbetrag.GetValueOrDefault(),
				Ustproz = 20f
			};
			float stk = 1f;
			int modCounter = 0;
			int znr = 0;
			for (int i = 0; i < 12; i++)
			{
				// With Modus 1 every flagged month is charged one unit. With a larger Modus a unit
				// is charged at each month whose index is a multiple of Modus, e.g. Modus 3
				// charges months 1, 4, 7 and 10 and Modus 4 charges months 1, 5 and 9, so a
				// Pauschalbetrag of 400 with Modus 3 becomes 100 per unit.
				if (objekt.Modus == 1)
				{
					stk = 1f;
				}
				else if (i % objekt.Modus == 0)
				{
					stk = (modCounter + 1);
					modCounter++;
				}
				// Flags only limit the months for Modus 1 or less; with a larger Modus the charged
				// months come from the modulus alone.
				if (!objGebMonate[i] && objekt.Modus <= 1)
				{
					pauschale.Kehrart[i] = Kehrart.Nix;
					pauschale.Stk[i] = 0f;
				}
				else if (stk > 0f)
				{
					pauschale.Kehrart[i] = Kehrart.Kehren;
					pauschale.Stk[i] = stk;
					znr += (int)stk;
					modCounter = 0;
					stk = 0f;
				}
				else
				{
					pauschale.Kehrart[i] = Kehrart.Nix;
					pauschale.Stk[i] = 0f;
				}
			}
			// With no charged unit, no row is added and HlPreis is not divided by zero.
			if (znr > 0)
			{
				pauschale.HlPreis /= znr;
				Monatspreise.Add(pauschale);
			}
		}

		/// <summary>
		/// Puts one unit in each flagged month and divides the fee by their count, e.g. 60 over
		/// months 1, 5 and 9 becomes 20 per month.
		/// </summary>
		private void AufteilenObjektgebuehr(RecordMonatspreise objektgebuehr)
		{
			int znr = 0;
			for (int j = 0; j < 12; j++)
			{
				if (objGebMonate[j])
				{
					objektgebuehr.Kehrart[j] = Kehrart.Objektgebuehr;
					objektgebuehr.Stk[j] = 1f;
					znr++;
					continue;
				}
				objektgebuehr.Kehrart[j] = Kehrart.Nix;
				objektgebuehr.Stk[j] = 0f;
			}
			if (znr > 0)
			{
				objektgebuehr.HlPreis /= znr;
			}
		}

		/// <summary>
		/// Leaves the row unchanged when its Kehrmonat already holds a unit. Otherwise it clears
		/// every month and sets one unit only at Kehrmonat, and only if that month is flagged; a
		/// Kehrmonat of 0 clears all months.
		/// </summary>
		private void ObjektgebuehrZumKehrmonat(RecordMonatspreise objektgebuehr)
		{
			if (objektgebuehr.Kehrmonat > 0 && objektgebuehr.Stk[objektgebuehr.Kehrmonat - 1] > 0f)
			{
				return;
			}
			for (int j = 0; j < 12; j++)
			{
				if (objGebMonate[j] && j == objektgebuehr.Kehrmonat - 1)
				{
					objektgebuehr.Kehrart[j] = Kehrart.Objektgebuehr;
					objektgebuehr.Stk[j] = 1f;
				}
				else
				{
					objektgebuehr.Kehrart[j] = Kehrart.Nix;
					objektgebuehr.Stk[j] = 0f;
				}
			}
		}

		/// <summary>
		/// Sums Nettopreis per month over the given rows. Brutto is added per row as netto times
		/// 1.2 rounded to cents, and Ust is recomputed after each row as brutto minus netto.
		/// Example: two rows of 10.004 give netto 20.008, brutto 12.00 + 12.00 = 24.00 and Ust
		/// 3.99.
		/// </summary>
		private void InternalCalcSummen(out RecordSumme netto, out RecordSumme brutto, out RecordSumme ust, IEnumerable<RecordMonatspreise> liste)
		{
			netto = new RecordSumme
			{
				Bezeichnung = "Netto"
			};
			ust = new RecordSumme
			{
				Bezeichnung = "Ust"
			};
			brutto = new RecordSumme
			{
				Bezeichnung = "Brutto"
			};
			foreach (RecordMonatspreise record in liste)
			{
				for (int s = 0; s < 12; s++)
				{
					netto.Betrag[s] += record.Nettopreis(s);
					brutto.Betrag[s] += Math.Round(record.Nettopreis(s) * 1.2, 2);
					ust.Betrag[s] = Math.Round(brutto.Betrag[s] - netto.Betrag[s], 2);
				}
			}
		}

		/// <summary>
		/// Builds the main row for one service, plus in some cases a second row, by tariff type; a
		/// service Pauschale replaces any tariff pricing. After pricing, each month's Kehrart comes
		/// from GetKehrart, and Stk is the service's Stk in Kehren and KehrenUndSonderarbeit
		/// months.
		/// </summary>
		private void InternalCalcLeistung(IRecObjektPreis objekt, RecordLeistung leistung, RecordTarifPreis tarif, bool istVerbundtarif = false)
		{
			RecordMonatspreise newPreis = CreateMonatspreis(objekt, leistung, tarif, istVerbundtarif);
			RecordMonatspreise verbundpreis = null;
			if (leistung.Pauschale.HasValue)
			{
				newPreis.HlPreis = leistung.Pauschale.Value;
				newPreis.NlPreis = 0.0;
			}
			else
			{
				switch (tarif.Preis.Tariftyp)
				{
					case 1:
					// Types 1 and 8 add a second 'Jahresgrundgebühr' row priced at the yearly
					// Hauptbetrag divided by AnzahlGesamt, or 0 when AnzahlGesamt is 0. Its
					// surcharge is service surcharge plus object fee plus discount. The main row
					// gets only the Nebenbetrag, and its Gm is raised by the Erschwernis
					// surcharge.
					case 8:
						verbundpreis = CreateMonatspreis(objekt, leistung, tarif, istVerbundtarif);
						verbundpreis.HlPreis = ((leistung.AnzahlGesamt != 0) ? (tarif.Preis.Hauptbetrag.GetValueOrDefault() / leistung.AnzahlGesamt) : 0.0);
						verbundpreis.Zuschlag = leistung.Gebzuschlag.GetValueOrDefault() + objekt.ObjGeb + objekt.Rabatt;
						verbundpreis.Bezeichnung = "Jahresgrundgebühr " + newPreis.Bezeichnung;
						newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						newPreis.Gm += dmErschwernisse.GetErschwernisZuschlag(leistung.Erschwernis);
						break;
					case 6:
						// Up to 4 Gm uses the Hauptbetrag, above that the Nebenbetrag; any
						// Erschwernis amount adds the Mindestbetrag once.
						newPreis.HlPreis = ((newPreis.Gm <= 4f) ? tarif.Preis.Hauptbetrag.GetValueOrDefault() : tarif.Preis.Nebenbetrag.GetValueOrDefault());
						newPreis.NlPreis = 0.0;
						if (dmErschwernisse.GetErschwernisBetrag(leistung.Erschwernis) > 0.0)
						{
							newPreis.HlPreis += tarif.Preis.Mindestbetrag.GetValueOrDefault();
						}
						break;
					case 9:
						newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
						newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						newPreis.ZusatzPreis = tarif.Preis.Objektbetrag.GetValueOrDefault();
						newPreis.MindestPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
						break;
					case 10:
						newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
						newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						newPreis.MindestPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
						// Gm becomes a band count, (int)Gm/10 + 1, e.g. 25 gives 3, 10 gives 2 and
						// any positive value below 10 gives 1.
						if (newPreis.Gm > 0f)
						{
							newPreis.Gm = (int)newPreis.Gm / 10 + 1;
						}
						else
						{
							newPreis.Gm = 0f;
						}
						break;
					case 14:
					case 18:
						// The yearly Hauptbetrag per occurrence, raised by Gebzuschlag plus ObjGeb
						// percent, e.g. 120 over 4 gives 30, and with 10 % gives 33.
						newPreis.HlPreis = ((leistung.AnzahlGesamt != 0) ? (tarif.Preis.Hauptbetrag.GetValueOrDefault() / leistung.AnzahlGesamt) : 0.0);
						newPreis.HlPreis *= 1f + ((leistung.Gebzuschlag ?? 0f) + objekt.ObjGeb) / 100f;
						newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						newPreis.Gm += dmErschwernisse.GetErschwernisZuschlag(leistung.Erschwernis);
						break;
					case 20:
						{
							// The tier follows how many months hold T, S, O or V, with '2' counted
							// too under the Tirol option: 1 or fewer uses Preis1 and Hauptbetrag,
							// 2 uses Preis2 and Nebenbetrag, 3 or more uses Preis3 and
							// Objektbetrag. Both are then divided by the count, so a count of 0
							// leaves them undivided.
							int startCount = ((!optionen.TirolGelbAlsVorgeseheneKehrung) ? leistung.KehrungGemacht.Count((char p) => "TSOV".Contains(p)) : leistung.KehrungGemacht.Count((char p) => "TS2OV".Contains(p)));
							if (startCount <= 1)
							{
								newPreis.HlPreis = tarif.Preis.Preis1.GetValueOrDefault();
							}
							else if (startCount == 2)
							{
								newPreis.HlPreis = tarif.Preis.Preis2.GetValueOrDefault();
							}
							else if (startCount >= 3)
							{
								newPreis.HlPreis = tarif.Preis.Preis3.GetValueOrDefault();
							}
							if (startCount <= 1)
							{
								newPreis.NlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
							}
							else if (startCount == 2)
							{
								newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
							}
							else if (startCount >= 3)
							{
								newPreis.NlPreis = tarif.Preis.Objektbetrag.GetValueOrDefault();
							}
							if (startCount > 0)
							{
								newPreis.HlPreis /= startCount;
								newPreis.NlPreis /= startCount;
							}
							float erschwernisZuschlag = dmErschwernisse.GetErschwernisZuschlag(leistung.Erschwernis);
							// The Erschwernis surcharge is compounded with the existing one, z
							// becoming z + e + z·e/100, e.g. 10 and 20 give 32.
							newPreis.Zuschlag += erschwernisZuschlag + newPreis.Zuschlag * erschwernisZuschlag / 100f;
							break;
						}
					case 21:
						newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
						// Hauptbetrag plus Mindestbetrag times the Erschwernis amount.
						newPreis.HlPreis += tarif.Preis.Mindestbetrag.GetValueOrDefault() * dmErschwernisse.GetErschwernisBetrag(leistung.Erschwernis);
						newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						break;
					case 22:
						{
							// Uses the full service Gm scaled by Einzelzuschlag (1 when unset),
							// raised to Grundgeschosse when lower. HlPreis is the Hauptbetrag per
							// 60 Gm units, e.g. 90 with Gm 20 gives 30.
							float faktor = ((tarif.Preis.Einzelzuschlag.GetValueOrDefault() != 0f) ? tarif.Preis.Einzelzuschlag.Value : 1f);
							newPreis.Gm = (leistung.Gm ?? 0f) * faktor;
							if (tarif.Preis.Grundgeschosse.HasValue && newPreis.Gm < tarif.Preis.Grundgeschosse.Value)
							{
								newPreis.Gm = tarif.Preis.Grundgeschosse.Value;
							}
							newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault() / 60.0 * (double)newPreis.Gm;
							newPreis.NlPreis = 0.0;
							newPreis.MindestPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
							break;
						}
					case 24:
						{
							string kehrung = leistung.KehrungGemacht;
							// Counts months holding T, S or O, plus V when refusals are charged or
							// carry an object fee, and picks one price column by that count; any
							// count outside 1 to 12 gives 0.
							int startCount = ((!optionen.VerweigerungVerrechnen && !optionen.VerweigerungObjektgebuehr) ? kehrung.Count((char p) => "TSO".Contains(p)) : kehrung.Count((char p) => "TSOV".Contains(p)));
							if (startCount == 1)
							{
								newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
							}
							else if (startCount == 2)
							{
								newPreis.HlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
							}
							else if (startCount == 3)
							{
								newPreis.HlPreis = tarif.Preis.Objektbetrag.GetValueOrDefault();
							}
							else if (startCount == 4)
							{
								newPreis.HlPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
							}
							else if (startCount == 5)
							{
								newPreis.HlPreis = tarif.Preis.Preis1.GetValueOrDefault();
							}
							else if (startCount == 6)
							{
								newPreis.HlPreis = tarif.Preis.Preis2.GetValueOrDefault();
							}
							else if (startCount == 7)
							{
								newPreis.HlPreis = tarif.Preis.Preis2.GetValueOrDefault();
							}
							else if (startCount == 8)
							{
								newPreis.HlPreis = tarif.Preis.Preis3.GetValueOrDefault();
							}
							else if (startCount == 9)
							{
								newPreis.HlPreis = tarif.Preis.Preis3.GetValueOrDefault();
							}
							else if (startCount == 10)
							{
								newPreis.HlPreis = tarif.Preis.Preis3.GetValueOrDefault();
							}
							else if (startCount == 11)
							{
								newPreis.HlPreis = tarif.Preis.Preis3.GetValueOrDefault();
							}
							else if (startCount == 12)
							{
								newPreis.HlPreis = tarif.Preis.Preis4.GetValueOrDefault();
							}
							else
							{
								newPreis.HlPreis = 0.0;
							}
							// The price is then scaled by Einzelzuschlag percent per Gm unit. The
							// Zusatzbetrag times the Erschwernis surcharge is added, spread over
							// the counted months, and then the object tariff's Zusatzbetrag times
							// the Erschwernis amount.
							newPreis.HlPreis *= 1.0 + (double)tarif.Preis.Einzelzuschlag.GetValueOrDefault() * (double)newPreis.Gm / 100.0;
							double erschwernisObjektZuschlag = dmErschwernisse.GetErschwernisZuschlag(leistung.Erschwernis);
							if (startCount > 0)
							{
								newPreis.HlPreis += tarif.Preis.Zusatzbetrag.GetValueOrDefault() * erschwernisObjektZuschlag / startCount;
							}
							double erschwernisBetrag = dmErschwernisse.GetErschwernisBetrag(leistung.Erschwernis);
							newPreis.HlPreis += (tarif.ObjektTarifPreis?.Zusatzbetrag ?? 0.0) * erschwernisBetrag;
							newPreis.NlPreis = 0.0;
							break;
						}
					case 25:
						newPreis.HlPreis = ((newPreis.Gm <= 4f) ? tarif.Preis.Hauptbetrag.GetValueOrDefault() : tarif.Preis.Nebenbetrag.GetValueOrDefault());
						newPreis.NlPreis = 0.0;
						// Only the first type 25 service with a positive Mindestbetrag and an
						// Erschwernis amount gets the extra Erschwernis row;
						// erschwernisKaerntenVergeben blocks any further one in this run.
						if (!erschwernisKaerntenVergeben && tarif.Preis.Mindestbetrag.GetValueOrDefault() > 0.0 && dmErschwernisse.GetErschwernisBetrag(leistung.Erschwernis) > 0.0)
						{
							erschwernisKaerntenVergeben = true;
							verbundpreis = CreateMonatspreis(objekt, leistung, tarif, istVerbundtarif);
							verbundpreis.HlPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
							verbundpreis.NlPreis = 0.0;
							verbundpreis.Bezeichnung = "Erschwernis " + verbundpreis.Bezeichnung;
						}
						break;
					case 26:
						{
							newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
							newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
							newPreis.MindestPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
							float erschwernisZuschlag = dmErschwernisse.GetErschwernisZuschlag(leistung.Erschwernis);
							newPreis.Zuschlag += erschwernisZuschlag + newPreis.Zuschlag * erschwernisZuschlag / 100f;
							break;
						}
					default:
						newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
						newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						newPreis.MindestPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
						break;
				}
			}
			for (int j = 0; j < 12; j++)
			{
				Kehrart kehrart = GetKehrart(tarif, leistung, j);
				// For a linked tariff only Objektgebuehr and Sonderarbeit months count, and they
				// are billed as Kehren.
				if (istVerbundtarif)
				{
					kehrart = ((kehrart == Kehrart.Objektgebuehr || kehrart == Kehrart.Sonderarbeit) ? Kehrart.Kehren : Kehrart.Nix);
				}
				newPreis.Kehrart[j] = kehrart;
				newPreis.Stk[j] = ((kehrart == Kehrart.Kehren || kehrart == Kehrart.KehrenUndSonderarbeit) ? (leistung.Stk ?? 0f) : 0f);
				if (verbundpreis != null)
				{
					verbundpreis.Kehrart[j] = kehrart;
					// The second row counts only plain Kehren months, not KehrenUndSonderarbeit.
					verbundpreis.Stk[j] = ((kehrart == Kehrart.Kehren) ? (leistung.Stk ?? 0f) : 0f);
				}
			}
			Monatspreise.Add(newPreis);
			if (verbundpreis != null)
			{
				Monatspreise.Add(verbundpreis);
			}
		}

		/// <summary>
		/// Fills the fields shared by all rows. Gm keeps only the part of the service Gm above the
		/// tariff's Grundgeschosse, e.g. 5 over a base of 2 gives 3, and 0 when it is not above.
		/// Kehrmonat is 0 for services not done, and Zuschlag starts as service surcharge plus
		/// object discount.
		/// </summary>
		private RecordMonatspreise CreateMonatspreis(IRecObjektPreis objekt, RecordLeistung leistung, RecordTarifPreis tarif, bool istVerbundtarif)
		{
			float gmDelta = (float)((leistung.Gm.GetValueOrDefault() > (tarif.Preis.Grundgeschosse ?? 0)) ? (leistung.Gm - tarif.Preis.Grundgeschosse ?? 0) : 0);
			RecordMonatspreise newPreis = new RecordMonatspreise
			{
				Bezeichnung = GetLeistungBezeichnung(leistung, tarif, istVerbundtarif),
				Kbid = leistung.Id
			};
			newPreis.Kehrmonat = (leistung.Gemacht ? leistung.Kehrmonat : ((short)0));
			newPreis.AbrMonat = objekt.AbrMonat;
			newPreis.Tarif = leistung.Tarif;
			newPreis.TarifId = tarif.Tarif.Id;
			newPreis.Tariftyp = tarif.Preis.Tariftyp ?? 0;
			newPreis.Kontoname = tarif.Tarif?.Kontoname ?? 150;
			newPreis.Zuschlag = leistung.Zuschlag.GetValueOrDefault() + objekt.Rabatt;
			newPreis.Ustproz = tarif.Kontoname.Ust_proz;
			newPreis.Einheit = tarif.Tarif.Einheithl;
			newPreis.Gm = gmDelta;
			return newPreis;
		}

		/// <summary>
		/// Linked tariffs always use the tariff name. Otherwise Rechtexttyp picks the text. A value
		/// of 0, no value, or a value outside 0 to 9 falls back to the tariff name when
		/// LeistBezTarif is non-zero, and to the service description otherwise.
		/// </summary>
		private string GetLeistungBezeichnung(RecordLeistung leistung, RecordTarifPreis tarif, bool istVerbundtarif)
		{
			if (istVerbundtarif)
			{
				return tarif.Tarif.Name;
			}
			if (tarif.Tarif.Rechtexttyp.HasValue)
			{
				switch (tarif.Tarif.Rechtexttyp.Value)
				{
					case 0:
						if (optionen.LeistBezTarif != 0)
						{
							return tarif.Tarif.Name;
						}
						return leistung.Bezeichnung;
					case 1:
						return leistung.Bezeichnung;
					case 2:
						return leistung.Rechnungstext;
					case 3:
						return tarif.Tarif.Name;
					case 4:
						return tarif.Tarif.Name;
					case 5:
						return tarif.Preis.Gesetzestext;
					case 6:
						return tarif.Preis.Gesetzestext + " " + leistung.Bezeichnung;
					case 7:
						return leistung.Bezeichnung + " " + tarif.Preis.Gesetzestext;
					case 8:
						return leistung.Bezeichnung + " " + tarif.Tarif.Name;
					case 9:
						return leistung.Bezeichnung + " " + leistung.Rechnungstext;
				}
			}
			else
			{
				if (optionen.LeistBezTarif != 0)
				{
					return tarif.Tarif.Name;
				}
				return leistung.Bezeichnung;
			}
			if (optionen.LeistBezTarif != 0)
			{
				return tarif.Tarif.Name;
			}
			return leistung.Bezeichnung;
		}

		/// <summary>
		/// Builds the special-work row for months marked '2'; Stk is set only in Sonderarbeit and
		/// KehrenUndSonderarbeit months.
		/// </summary>
		private void InternalCalcSonderpreis(IRecObjektPreis objekt, RecordLeistung leistung, RecordTarifPreis tarif)
		{
			RecordMonatspreise newPreis = CreateMonatspreis(objekt, leistung, tarif, istVerbundtarif: false);
			newPreis.Bezeichnung = tarif.Tarif.Name2;
			switch (tarif.Preis.Tariftyp ?? 0)
			{
				case 11:
				case 26:
					{
						// The Zusatzbetrag is divided by 1 + Zuschlag/100 before it is added, e.g.
						// 24 with a 20 % Zuschlag adds 20.
						double prozentualerAnteil = 1f + newPreis.Zuschlag / 100f;
						if (leistung.Pauschale.HasValue)
						{
							newPreis.HlPreis = leistung.Pauschale.Value + (tarif.Preis.Zusatzbetrag.GetValueOrDefault() / prozentualerAnteil);
							newPreis.NlPreis = 0.0;
						}
						else
						{
							newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault() + (tarif.Preis.Zusatzbetrag.GetValueOrDefault() / prozentualerAnteil);
							newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
						}
						newPreis.Bezeichnung = optionen.TextAusbrennen;
						break;
					}
				case 21:
					newPreis.HlPreis = tarif.Preis.Hauptbetrag.GetValueOrDefault();
					newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
					newPreis.Zuschlag = tarif.Preis.Einzelzuschlag.GetValueOrDefault();
					break;
				case 9:
				case 10:
					newPreis.HlPreis = tarif.Preis.Zusatzbetrag.GetValueOrDefault();
					newPreis.NlPreis = tarif.Preis.Nebenbetrag.GetValueOrDefault();
					newPreis.MindestPreis = tarif.Preis.Mindestbetrag.GetValueOrDefault();
					break;
				default:
					newPreis.HlPreis = tarif.Preis.Zusatzbetrag.GetValueOrDefault();
					newPreis.NlPreis = 0.0;
					break;
			}
			for (int i = 0; i < 12; i++)
			{
				Kehrart kehrart = GetKehrart(tarif, leistung, i);
				newPreis.Kehrart[i] = kehrart;
				newPreis.Stk[i] = ((kehrart == Kehrart.Sonderarbeit || kehrart == Kehrart.KehrenUndSonderarbeit) ? (leistung.Stk ?? 0f) : 0f);
			}
			Monatspreise.Add(newPreis);
		}

		/// <summary>
		/// Prices the tariff named in Verbundtarif for the same service and price class as a linked
		/// row, and for type 26 also gives it a special row. Nothing happens when there is no
		/// Verbundtarif or it is not found.
		/// </summary>
		private void InternalCalcVerbundpreis(IRecObjektPreis objekt, RecordLeistung leistung, RecordTarifPreis tarif, IDataTransaction trans)
		{
			if (string.IsNullOrEmpty(tarif.Tarif.Verbundtarif))
			{
				return;
			}
			RecordTarifPreis verbundPreis = GetPreis(trans, tarif.Tarif.Verbundtarif, objekt.Preisklasse);
			if (verbundPreis != null)
			{
				InternalCalcLeistung(objekt, leistung, verbundPreis, istVerbundtarif: true);
				if (tarif.Preis.Tariftyp == 26)
				{
					InternalCalcSonderpreis(objekt, leistung, verbundPreis);
				}
			}
		}

		/// <summary>
		/// Moves extra units of type 9 rows into separate 'Zusatzfang' rows priced at ZusatzPreis.
		/// Counts run per month across all type 9 rows. If no type 10 row has units that month, the
		/// first two units stay on the base rows, e.g. rows with 1 and 2 units move 1 unit from the
		/// second; otherwise every unit moves.
		/// </summary>
		private void StmkCalcZusatzfaenge()
		{
			float[] znrExtern = new float[12];
			bool[] VIEinzel = new bool[12];
			foreach (RecordMonatspreise p in from p in Monatspreise
				where p.Tariftyp == 10
				select p)
			{
				for (int j = 0; j < 12; j++)
				{
					if (p.Stk[j] > 0f)
					{
						VIEinzel[j] = true;
					}
				}
			}
			RecordList<RecordMonatspreise> newZusatzfaenge = new RecordList<RecordMonatspreise>();
			foreach (RecordMonatspreise einzelfang in from p in Monatspreise
				where p.Tariftyp == 9
				select p)
			{
				for (int i = 0; i < 12; i++)
				{
					znrExtern[i] += einzelfang.Stk[i];
					// Months without units, and months whose running count has not passed 2 when
					// no type 10 row is active, are left as they are.
					if (Math.Abs(einzelfang.Stk[i]) < 0.01 || (!VIEinzel[i] && znrExtern[i] <= 2f))
					{
						continue;
					}
					// One Zusatzfang row per Kbid, reused for all of that row's months.
					RecordMonatspreise newPreis = newZusatzfaenge.FirstOrDefault((RecordMonatspreise p) => p.Kbid == einzelfang.Kbid);
					if (newPreis == null)
					{
						newPreis = new RecordMonatspreise();
						newPreis.CopyFrom(einzelfang);
						newPreis.Bezeichnung = "Zusatzfang " + newPreis.Bezeichnung;
						newPreis.HlPreis = einzelfang.ZusatzPreis;
						newZusatzfaenge.Add(newPreis);
					}
					float znr = (VIEinzel[i] ? znrExtern[i] : (znrExtern[i] - 2f));
					newPreis.Stk[i] += znr;
					znrExtern[i] -= znr;
					einzelfang.Stk[i] -= znr;
				}
			}
			// Added after the loop because Monatspreise is still being enumerated inside it.
			foreach (RecordMonatspreise zusatzfang in newZusatzfaenge)
			{
				Monatspreise.Add(zusatzfang);
			}
		}

		/// <summary>
		/// netto is computed once, before any units are zeroed, from rows that have a MindestPreis.
		/// Where a month's sum is above 0 but below a row's MindestPreis, that row's units there
		/// are zeroed and a single minimum-fee row gets one unit. The minimum-fee row is copied
		/// from the first such row and priced at its MindestPreis, e.g. a monthly sum of 30 under a
		/// minimum of 45 bills 45.
		/// </summary>
		private void StmkCalcMindestkehrgebuehr()
		{
			InternalCalcSummen(out var netto, out var _, out var _, from p in Monatspreise
				where p.MindestPreis > 0.0
				select p);
			RecordMonatspreise mindestpreis = null;
			foreach (RecordMonatspreise preis in from p in Monatspreise
				where p.MindestPreis > 0.0
				select p)
			{
				for (int i = 0; i < 12; i++)
				{
					// A month with a zero sum is never raised to the minimum.
					if (netto.Betrag[i] < preis.MindestPreis && netto.Betrag[i] > 0.0)
					{
						preis.Stk[i] = 0f;
						if (mindestpreis == null)
						{
							mindestpreis = new RecordMonatspreise();
							mindestpreis.CopyFrom(preis);
							mindestpreis.Bezeichnung = optionen.TextMindestgebuehr;
							mindestpreis.HlPreis = preis.MindestPreis;
							mindestpreis.NlPreis = 0.0;
							mindestpreis.MindestPreis = 0.0;
							mindestpreis.Zuschlag = 0f;
						}
						mindestpreis.Stk[i] = 1f;
					}
				}
			}
			if (mindestpreis != null)
			{
				Monatspreise.Add(mindestpreis);
			}
		}

		/// <summary>
		/// Sets the order's month range and turns each row's non-zero months into RecordArbeit
		/// lines. Without a flat rate the range is the requested month, and each row uses only its
		/// own Kehrmonat, or the requested month when that is 0. With a flat rate the range runs
		/// from AbrMonat + 1 to the first multiple of Modus reaching maxKehrmonat, capped at 12,
		/// e.g. AbrMonat 3, Modus 3 and maxKehrmonat 5 give months 4 to 6.
		/// </summary>
		private void InternalAuftragAusMonatspreisen(IRecObjektPreis objekt, short monat)
		{
			short von = ((!objekt.Pauschalbetrag.HasValue) ? monat : ((short)(objekt.AbrMonat + 1)));
			short bis = monat;
			if (objekt.Pauschalbetrag.HasValue)
			{
				bis = objekt.Modus;
				while (bis < maxKehrmonat)
				{
					bis += objekt.Modus;
				}
				// When billing in the AbrMonat itself and the end equals it, Modus 3 or more
				// extends the range one period, e.g. month and AbrMonat 6 with Modus 3 give months
				// 7 to 9.
				if (monat == objekt.AbrMonat && bis == objekt.AbrMonat && objekt.Modus >= 3)
				{
					bis = (short)(bis + objekt.Modus);
				}
				if (bis > 12)
				{
					bis = 12;
				}
			}
			// An empty range adds no order, so SchreibeAuftrag later writes nothing.
			if (von > bis)
			{
				return;
			}
			RecAuftrag newAuftrag = CreateNewAuftrag(objekt, von, bis);
			// The order's Objgebmonat is only ever raised, never lowered.
			if (nextObjGebMonat > (newAuftrag.Objgebmonat ?? 0))
			{
				newAuftrag.Objgebmonat = nextObjGebMonat;
			}
			Auftrag.Add(newAuftrag);
			short znr = 0;
			foreach (RecordMonatspreise preis in Monatspreise)
			{
				short kehrMonat = preis.Kehrmonat;
				if (kehrMonat == 0)
				{
					kehrMonat = monat;
				}
				if (!objekt.Pauschalbetrag.HasValue)
				{
					von = kehrMonat;
					bis = kehrMonat;
				}
				for (short i = von; i <= bis; i = (short)(i + 1))
				{
					// A line is made only for a month with a non-zero Kehrpreis. Lfdnr counts from
					// 1 across all rows, flat-rate rows keep Tariftyp 4 and all others get 0, and
					// every line carries the requested month as Kehrmonat.
					if (preis.Kehrpreis(i, Proberechnung).CompareTo(0.0) != 0)
					{
						RecordArbeit arbeit = new RecordArbeit
						{
							Lfdnr = ++znr,
							Tariftyp = ((preis.Tariftyp == 4) ? ((short)4) : ((short)0)),
							Extra = false,
							Bezeichnung = preis.Bezeichnung,
							Stk = preis.Stk[i - 1],
							Anzahl = 1f,
							Einheithl = preis.Einheit,
							Tarif = preis.Tarif,
							Tarifid = preis.TarifId,
							Kontoname = preis.Kontoname,
							Ustproz = preis.Ustproz,
							Kbid = preis.Kbid,
							Kehrmonat = monat,
							Zuschlag = preis.Zuschlag,
							Hlpreis = preis.HlPreis,
							Nlpreis = preis.NlPreis,
							Gm = preis.Gm,
							IsBrutto = optionen.PreiseBrutto
						};
						RecordArbeit neueArbeit = arbeit;
						Arbeiten.Add(neueArbeit);
					}
				}
			}
		}

		/// <summary>
		/// Adds a gross correction line so Brutto lands on tenths: mode 1 rounds to nearest, 2
		/// rounds down, 3 rounds up, e.g. 123.46 gives +0.04, -0.06 and +0.04. Other modes add
		/// nothing.
		/// </summary>
		private void InternalCalcRundung()
		{
			if (optionen.SummeRunden == 0)
			{
				return;
			}
			double brutto = Brutto;
			double runden = 0.0;
			switch (optionen.SummeRunden)
			{
				case 1:
					runden = Math.Round(brutto, 1) - brutto;
					break;
				case 2:
					runden = Math.Floor(brutto * 10.0) / 10.0 - brutto;
					break;
				case 3:
					runden = Math.Ceiling(brutto * 10.0) / 10.0 - brutto;
					break;
			}
			// The line is Extra, so posting it writes a change entry through ArbeitenPostChanges.
			if (runden != 0.0)
			{
				RecordArbeit rundung = new RecordArbeit
				{
					Lfdnr = 20,
					Tariftyp = 0,
					Extra = true,
					Bezeichnung = (optionen.TextRunden ?? "Rundung"),
					Stk = 1f,
					Anzahl = 1f,
					Einheithl = null,
					Tarif = null,
					Tarifid = null,
					Kontoname = 150,
					Ustproz = 20f,
					Kbid = null,
					Kehrmonat = 0,
					Zuschlag = 0f,
					Nlpreis = 0.0,
					Gm = 0f,
					IsBrutto = true
				};
				RecordArbeit neueZeile = rundung;
				neueZeile.HlPreisBrutto = runden;
				Arbeiten.Add(neueZeile);
			}
		}

		/// <summary>
		/// Appends the object's balance as a gross line with 0 % VAT on account 140, labelled
		/// Guthaben when negative and Rückstand otherwise; a missing balance or one under 0.1 in
		/// magnitude adds nothing.
		/// </summary>
		private void InternalAddSaldo(IRecObjektPreis objekt)
		{
			if (!objekt.Saldo.HasValue || Math.Abs(objekt.Saldo.Value) < 0.1)
			{
				return;
			}
			var rec = new RecordArbeit
			{
				Lfdnr = 20,
				Tariftyp = 0,
				Extra = true,
				Bezeichnung = (objekt.Saldo.Value < 0f ? "Guthaben" : "Rückstand"),
				Stk = 1f,
				Anzahl = 1f,
				Einheithl = null,
				Tarif = null,
				Tarifid = null,
				Kontoname = 140,
				Ustproz = 0f,
				Kbid = null,
				Kehrmonat = 0,
				Zuschlag = 0f,
				Hlpreis = objekt.Saldo,
				Nlpreis = 0.0,
				Gm = 0f,
				IsBrutto = true
			};
			Arbeiten.Add(rec);
		}

		/// <summary>
		/// Collects the object fee across services through ref; types 22 and 23, and any type not
		/// listed, add nothing.
		/// </summary>
		private void InternalCalcObjektgebuehr(IRecObjektPreis objekt, RecordLeistung leistung, RecordTarifPreis tarif, ref RecordMonatspreise objektgebuehr)
		{
			// A KehrungGemacht of exactly twelve 'F' characters adds no fee.
			if ("FFFFFFFFFFFF".Equals(leistung.KehrungGemacht))
			{
				return;
			}
			switch (tarif.Preis.Tariftyp)
			{
				case 6:
				case 7:
				case 21:
				case 25:
					{
						// Types 6, 7, 21 and 25 charge the highest Objektbetrag seen, once, in the
						// first flagged month, and mark the row Tariftyp 1 for later spreading or
						// moving. A null Objektbetrag does not return here, because the lifted
						// comparison is false.
						if (tarif.Preis.Objektbetrag <= 0.0)
						{
							return;
						}
						GetOoeObjektgebuehrMonate(leistung.KehrungGemacht, tarif.Preis.Tariftyp, tarif.Tarif.Verbundtarif != null);
						if (objektgebuehr == null)
						{
							objektgebuehr = CreateObjektgebuehr(objekt, tarif);
						}
						objektgebuehr.HlPreis = Math.Max(objektgebuehr.HlPreis, tarif.Preis.Objektbetrag.GetValueOrDefault());
						objektgebuehr.Kehrmonat = ((objektgebuehr.Kehrmonat == 0) ? leistung.Kehrmonat : Math.Min(objektgebuehr.Kehrmonat, leistung.Gemacht ? leistung.Kehrmonat : objektgebuehr.Kehrmonat));
						objektgebuehr.Tariftyp = 1;
						bool first = true;
						for (int i = 0; i < 12; i++)
						{
							objektgebuehr.Stk[i] = ((first && objGebMonate[i]) ? 1f : 0f);
							if (objektgebuehr.Stk[i] > 0f)
							{
								first = false;
								objektgebuehr.Kehrart[i] = Kehrart.Objektgebuehr;
							}
							else
							{
								objektgebuehr.Kehrart[i] = Kehrart.Nix;
							}
						}
						break;
					}
				case 0:
				case 11:
				case 17:
				case 24:
				case 26:
					{
						// Types 0, 11 and 26 need a positive Objektbetrag, while 17 and 24 price
						// by the number of flagged months. A null Objektbetrag passes this check
						// and is caught by the cent check further down.
						if (tarif.Preis.Objektbetrag <= 0.0 && (tarif.Preis.Tariftyp == 0 || tarif.Preis.Tariftyp == 11 || tarif.Preis.Tariftyp == 26))
						{
							return;
						}
						int znr = GetOoeObjektgebuehrMonate(leistung.KehrungGemacht, tarif.Preis.Tariftyp, tarif.Tarif.Verbundtarif != null);
						double objgeb = 0.0;
						// Type 17 maps 1 flagged month to Preis3, 2 to Preis2 and 3 or more to
						// Preis1.
						if (tarif.Preis.Tariftyp == 17)
						{
							if (znr == 1)
							{
								objgeb = tarif.Preis.Preis3.GetValueOrDefault();
							}
							else if (znr == 2)
							{
								objgeb = tarif.Preis.Preis2.GetValueOrDefault();
							}
							else if (znr >= 3)
							{
								objgeb = tarif.Preis.Preis1.GetValueOrDefault();
							}
						}
						else if (tarif.Preis.Tariftyp == 24)
						{
							// Type 24 maps the count of flagged months to a column of the object
							// tariff, and gives 0 when there is no object tariff.
							if (znr == 1)
							{
								objgeb = tarif.ObjektTarifPreis?.Hauptbetrag ?? 0.0;
							}
							else if (znr == 2)
							{
								objgeb = tarif.ObjektTarifPreis?.Nebenbetrag ?? 0.0;
							}
							else if (znr == 3)
							{
								objgeb = tarif.ObjektTarifPreis?.Objektbetrag ?? 0.0;
							}
							else if (znr == 4)
							{
								objgeb = tarif.ObjektTarifPreis?.Mindestbetrag ?? 0.0;
							}
							else if (znr == 5)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis1 ?? 0.0;
							}
							else if (znr == 6)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis2 ?? 0.0;
							}
							else if (znr == 7)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis2 ?? 0.0;
							}
							else if (znr == 8)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis3 ?? 0.0;
							}
							else if (znr == 9)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis3 ?? 0.0;
							}
							else if (znr == 10)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis3 ?? 0.0;
							}
							else if (znr == 11)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis3 ?? 0.0;
							}
							else if (znr == 12)
							{
								objgeb = tarif.ObjektTarifPreis?.Preis4 ?? 0.0;
							}
						}
						else
						{
							// Other types take the larger of the Objektbetrag and the fee
							// collected so far.
							if ((tarif.Preis.Objektbetrag ?? 0.0) <= 0.01)
							{
								return;
							}
							objgeb = Math.Max(tarif.Preis.Objektbetrag ?? 0.0, objektgebuehr?.HlPreis ?? 0.0);
						}
						if (objgeb <= 0.01)
						{
							return;
						}
						if (objektgebuehr == null)
						{
							objektgebuehr = CreateObjektgebuehr(objekt, tarif);
						}
						objektgebuehr.Tariftyp = 0;
						objektgebuehr.HlPreis = objgeb;
						if (leistung.Gemacht)
						{
							objektgebuehr.Kehrmonat = leistung.Kehrmonat;
						}
						for (int k = 0; k < 12; k++)
						{
							if (objGebMonate[k])
							{
								// Per flagged month, a unit is added only for a Gebzuschlag value,
								// rounded to an integer, not yet in that month's ';'-separated
								// list, so services with the same surcharge share one unit, e.g.
								// 10, 10 and 20 give 2 units and the list '10;20;'.
								int zuschlagBaum = Convert.ToInt32(leistung.Gebzuschlag.GetValueOrDefault());
								string gebZuschlag = objektgebuehr.GebZuschlag[k];
								if (gebZuschlag == null || !(";" + gebZuschlag).Contains(";" + zuschlagBaum + ";"))
								{
									objektgebuehr.Stk[k]++;
									objektgebuehr.GebZuschlag[k] = objektgebuehr.GebZuschlag[k] + zuschlagBaum + ";";
								}
							}
							objektgebuehr.Kehrart[k] = ((objektgebuehr.Stk[k] > 0f) ? Kehrart.Objektgebuehr : Kehrart.Nix);
						}
						break;
					}
				case 22:
				case 23:
					break;
			}
		}

		/// <summary>
		/// The fee row's AbrMonat comes from ObjGebMonat, its surcharge is object fee surcharge
		/// plus discount, and Kontoname falls back to 150 when there is no tariff account.
		/// </summary>
		private RecordMonatspreise CreateObjektgebuehr(IRecObjektPreis objekt, RecordTarifPreis tarif)
		{
			return new RecordMonatspreise
			{
				Bezeichnung = optionen.TextObjektgebuehr,
				Ustproz = tarif.Kontoname.Ust_proz,
				Zuschlag = objekt.ObjGeb + objekt.Rabatt,
				AbrMonat = objekt.ObjGebMonat,
				Kontoname = (tarif.Kontoname?.Id ?? 150)
			};
		}

		/// <summary>
		/// Flags months whose character is in the valid set and returns the count of all flagged
		/// months, including those flagged by earlier services in this run, e.g. T in months 1 and
		/// 7 plus a new S in month 4 give 3. kehrung must have at least 12 characters.
		/// </summary>
		private int GetOoeObjektgebuehrMonate(string kehrung, short? tariftyp, bool hasVerbundtarif)
		{
			if (objGebMonate == null)
			{
				objGebMonate = new bool[12];
			}
			int znr = 0;
			string gueltigeZeichen = GetValidObjGebChars(tariftyp, hasVerbundtarif);
			for (int i = 0; i < 12; i++)
			{
				if (gueltigeZeichen.Contains(kehrung[i]))
				{
					objGebMonate[i] = true;
				}
				if (objGebMonate[i])
				{
					znr++;
				}
			}
			return znr;
		}

		/// <summary>
		/// 'O' counts unless the tariff is type 26 without a linked tariff; 'V' counts when
		/// refusals are charged or carry an object fee.
		/// </summary>
		private string GetValidObjGebChars(short? tariftyp, bool hasVerbundtarif)
		{
			if (tariftyp == 26 && !hasVerbundtarif)
			{
				if (optionen.VerweigerungVerrechnen || optionen.VerweigerungObjektgebuehr)
				{
					return "TS2V";
				}
				return "TS2";
			}
			if (optionen.VerweigerungVerrechnen || optionen.VerweigerungObjektgebuehr)
			{
				return "TS2OV";
			}
			return "TS2O";
		}

		/// <summary>
		/// Tariff types 24, 20, 11 and 26 map '2' and 'O' first. After that, T and S give Kehren, G
		/// gives Gratis, O gives Objektgebuehr without a linked tariff and KehrenUndSonderarbeit
		/// with one, 2 gives Sonderarbeit, and V depends on the options. A null service or price, a
		/// string too short, or any exception gives Nix.
		/// </summary>
		private Kehrart GetKehrart(RecordTarifPreis tarif, RecordLeistung leistung, int index)
		{
			if (leistung == null)
			{
				return Kehrart.Nix;
			}
			if (tarif?.Preis == null)
			{
				return Kehrart.Nix;
			}
			try
			{
				string kehrung = leistung.KehrungGemacht;
				char kehrart = kehrung[index];
				switch (tarif.Preis.Tariftyp)
				{
					case 24:
						if (kehrart == '2')
						{
							return Kehrart.Kehren;
						}
						break;
					case 20:
						if (kehrart == '2')
						{
							return Kehrart.Gratis;
						}
						if (kehrart == 'O')
						{
							return Kehrart.Kehren;
						}
						break;
					case 11:
						if (kehrart == '2')
						{
							return Kehrart.KehrenUndSonderarbeit;
						}
						break;
					case 26:
						if (kehrart == '2')
						{
							return Kehrart.KehrenUndSonderarbeit;
						}
						if (kehrart == 'O')
						{
							return Kehrart.Kehren;
						}
						break;
				}
				if (kehrart == 'T')
				{
					return Kehrart.Kehren;
				}
				if (kehrart == 'S')
				{
					return Kehrart.Kehren;
				}
				if (kehrart == 'G')
				{
					return Kehrart.Gratis;
				}
				if (kehrart == 'O')
				{
					if (string.IsNullOrEmpty(tarif.Tarif?.Verbundtarif))
					{
						return Kehrart.Objektgebuehr;
					}
					return Kehrart.KehrenUndSonderarbeit;
				}
				if (kehrart == '2')
				{
					return Kehrart.Sonderarbeit;
				}
				if (kehrart == 'V')
				{
					// VerweigerungObjektgebuehr is checked first, then VerweigerungVerrechnen, and
					// with neither set the refusal is not charged.
					return ((!optionen.VerweigerungObjektgebuehr) ? ((!optionen.VerweigerungVerrechnen) ? Kehrart.VerweigerungNichtVerrechnet : Kehrart.VerweigerungVerrechnetNichtInRechnung) : Kehrart.VerweigerungKeineObjektgebuehr);
				}
				// Any other character gives Kehren only in the service's own Kehrmonat, and only
				// when it was done.
				if (leistung.Kehrmonat == index + 1 && leistung.Gemacht)
				{
					return Kehrart.Kehren;
				}
			}
			catch
			{
			}
			return Kehrart.Nix;
		}
	}
}
