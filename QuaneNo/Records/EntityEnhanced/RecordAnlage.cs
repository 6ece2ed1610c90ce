/*
 * Entity records that load their child rows on first access and tell the base class which data
 * item type to build. Each collection property calls its Load method once and caches the returned
 * RecordList in a field; a record whose UpdateState is NEW gets an empty list with no database
 * access. Otherwise the Load method fetches a named detail table from the record's Table, sets its
 * query parameters from the record's own fields, and loads through the connection of the list the
 * record belongs to. RecordKehrung and RecordUeberpruefung extend RecordTerminErl, so they also
 * carry Auftrag and Arbeit.
 */
using System.Linq;
using LorleVel;
using QuaneNo.Base;
using QuaneNo.Records.DataRecords;
using MeldaVex.DBConnection;
using ValreVio;

namespace QuaneNo.Records.EntityEnhanced
{
	public class RecordAnlage : RecordFang
    {
	    RecordList<EFeuerstaette> feuer;
	    RecordList<EEmission> messungen;
	    RecordList<EAufgaben> aufgaben;

	    /// <summary>
	    /// Pairs this record with DataAnlage, whose LoadDetails reads Feuer, Messungen and Aufgaben
	    /// from a RecordAnlage.
	    /// </summary>
	    protected override DiBase CreateDataItem()
	    {
		    return new DataAnlage();
	    }
		public RecordList<EFeuerstaette> Feuer
		{
			get
			{
				// The result is cached on first read, including the empty list given to a NEW
				// record, so a later change of UpdateState does not reload it.
				return feuer ?? (feuer = LoadFeuerstaetten());
			}
		}

        public RecordList<EEmission> Messungen
        {
            get { return messungen ?? (messungen = LoadMessungen()); }
        }

        public RecordList<EAufgaben> Aufgaben
        {
            get { return aufgaben ?? (aufgaben = LoadAufgaben()); }
        }

        RecordList<EFeuerstaette> LoadFeuerstaetten()
		{
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EFeuerstaette>();

            TableDescription table = Table.GetDetailTable("FEUERSTAETTE");
			// RecordList?.DbConn passes a null connection when this record is not held in a list.
			var records = new RecordList<EFeuerstaette>(RecordList?.DbConn, table);
			// Without a FEUERSTAETTE detail table the empty, unloaded list is returned and cached.
			if (table == null)
				return records;
			// Rows are selected by the record's Objekt and by its Bezeichnung passed as
			// @Rauchfang.
			table.GetParameterByName("@Objekt").Value = Objekt;
			table.GetParameterByName("@Rauchfang").Value = Bezeichnung;
			records.Load();
			return records;
		}

        RecordList<EEmission> LoadMessungen()
        {
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EEmission>();

            // Same steps as LoadFeuerstaetten, against the MESSUNGEN detail table with the same
            // two keys.
            TableDescription table = Table.GetDetailTable("MESSUNGEN");
            var records = new RecordList<EEmission>(RecordList?.DbConn, table);
            if (table == null)
                return records;
            table.GetParameterByName("@Objekt").Value = Objekt;
            table.GetParameterByName("@Rauchfang").Value = Bezeichnung;
            records.Load();
            return records;
        }

        RecordList<EAufgaben> LoadAufgaben()
        {
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EAufgaben>();

            // Same two keys again, against the AUFGABEN detail table.
            TableDescription table = Table.GetDetailTable("AUFGABEN");
            var records = new RecordList<EAufgaben>(RecordList?.DbConn, table);
            if (table == null)
                return records;
            table.GetParameterByName("@Objekt").Value = Objekt;
            table.GetParameterByName("@Rauchfang").Value = Bezeichnung;
            records.Load();
            return records;
        }
    }




    public class RecordKehrung : RecordTerminErl
    {
	    RecordList<EVwLeistung> leistungen;

		/// <summary>
		/// Pairs with DataKehrung, whose LoadDetails reads Leistungen only when its cast to this
		/// type succeeds.
		/// </summary>
		protected override DiBase CreateDataItem()
	    {
		    return new DataKehrung();
	    }


	    public RecordList<EVwLeistung> Leistungen
		{
			get { return leistungen ?? (leistungen = LoadLeistungen()); }
		}

		RecordList<EVwLeistung> LoadLeistungen()
		{
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EVwLeistung>();

            TableDescription table = Table.GetDetailTable("LEISTUNGEN");
			var records = new RecordList<EVwLeistung>(RecordList?.DbConn, table);
			if (table == null)
				return records;
			// Leistungen are keyed by Objekt and Jahr rather than by this record's Id.
			table.GetParameterByName("@Objekt").Value = Objekt;
			table.GetParameterByName("@Jahr").Value = Jahr;
			records.Load();
			return records;
		}
	}

	public class RecordTerminErl : ETerminerledigt
    {
	    /// <summary>
	    /// Both lists are filled on first access and cached; Arbeit depends on Auftrag being
	    /// loaded.
	    /// </summary>
	    RecordList<EAuftrag> auftrag;
		RecordList<EArbeit> arbeit;


	    protected override DiBase CreateDataItem()
	    {
		    return new DataTerminErledigt();
	    }



		public RecordList<EAuftrag> Auftrag
		{
			get { return auftrag ?? (auftrag = LoadAuftrag()); }
		}

		RecordList<EAuftrag> LoadAuftrag()
		{
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EAuftrag>();

            TableDescription table = Table.GetDetailTable("AUFTRAG");
			var records = new RecordList<EAuftrag>(RecordList?.DbConn, table);
			if (table == null)
				return records;

			table.GetParameterByName("@Objekt").Value = Objekt;
			// Orders are selected by Objekt and by this record's Id passed as @Erledigtid.
			table.GetParameterByName("@Erledigtid").Value = Id;
			records.Load();
			return records;
		}

		public RecordList<EArbeit> Arbeit
		{
			get
			{
				return arbeit ?? (arbeit = LoadArbeit());
			}
		}

		RecordList<EArbeit> LoadArbeit()
		{
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EArbeit>();

            TableDescription table = Table.GetDetailTable("ARBEIT");
			var records = new RecordList<EArbeit>(RecordList?.DbConn, table);
			// Reading Auftrag here loads the orders first if needed; with no Auftrag there is no
			// Auftragid to query by, so an empty list is returned without a query.
			if ((table == null) || (!Auftrag.Any()))
				return records;
			// Only the first Auftrag's work rows are loaded.
			table.GetParameterByName("@Auftragid").Value = Auftrag[0].Id;
			records.Load();
			return records;
		}
	}

	public class RecordUeberpruefung : RecordTerminErl
    {
	    RecordList<EMangel> maengel;
	    RecordList<EAufgaben> aufgaben;

		/// <summary>
		/// Pairs with DataUeberpruefung, whose LoadDetails reads Maengel and Aufgaben from this
		/// type.
		/// </summary>
		protected override DiBase CreateDataItem()
	    {
		    return new DataUeberpruefung();
	    }

        public RecordList<EMangel> Maengel
        {
            get { return maengel ?? (maengel = LoadMaengel()); }
        }

        public RecordList<EAufgaben> Aufgaben
        {
            get { return aufgaben ?? (aufgaben = LoadAufgaben()); }
        }

        RecordList<EAufgaben> LoadAufgaben()
        {
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EAufgaben>();

            TableDescription table = Table.GetDetailTable("AUFGABEN");
            // Replaces the detail table's condition so that only the row whose Id equals this
            // record's Aufgabenid is loaded.
            table.SqlCondition = "WHERE A.Id=@Id";
            var records = new RecordList<EAufgaben>(RecordList?.DbConn, table);
            if (table == null)
                return records;
            table.GetParameterByName("@Id").Value = Aufgabenid;
            records.Load();
            return records;
        }


        RecordList<EMangel> LoadMaengel()
        {
            if (UpdateState == UpdateStates.NEW)
                return new RecordList<EMangel>();

            TableDescription table = Table.GetDetailTable("MANGEL");
            var records = new RecordList<EMangel>(RecordList?.DbConn, table);
            if (table == null)
                return records;
            // Maengel are keyed only by this record's Id as @Erledigtid, with no Objekt parameter.
            table.GetParameterByName("@Erledigtid").Value = Id;
            records.Load();
            return records;
        }
    }
}
