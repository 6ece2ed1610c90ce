/*
 * Builds table descriptions for the AUFTRAG, BEFUND, BRENNSTOFF and DATEN tables in two forms. The
 * "Fix" forms carry hand-written SELECT, INSERT, UPDATE and DELETE text plus a typed parameter
 * list. The other forms give a TableDescription a DsTable of column metadata as its SqlGenerator
 * and turn AutoGenerateChangeSql on. The GetDsTable methods supply that metadata. Overloads taking
 * a DbInfo pass either the DsTable or the finished description through
 * TableFactoryLegacy.ConvertTable together with that DbInfo. Column names, order, types and sizes
 * are repeated in each table's SQL text, parameter list and DsTable, so a column change has to be
 * made in all three places.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using QuaneNo.Base.TablesEnhanced;

namespace ValreVio
{
	public partial class TableFactory
	{
		/// <summary>
		/// Public parameterless constructor with an empty body; every method shown here is static
		/// and is called without an instance.
		/// </summary>
		public TableFactory()
		{ }


		/*#######GetTableAuftrag#####*/
		public static TableDescription GetTableAuftragFix()
		{
            // Only the four SQL strings and the parameter list are filled in; no SqlGenerator is
            // set, unlike the generator-based Befund and Brennstoff forms further down.
            TableDescription table = new TableDescription("Auftrag"); ;

			// SQL Select Command
            table.SqlSelect = @"SELECT ID, OBJEKT, JAHR, PARTEIID, FIRMA, KUNDE, STATUS, TERMINID, ERLEDIGTID, RECHNUNGID, TEXT, FUSSTEXT, BEITEXT, SKONTO, ERTRAGSGRUPPE, AUFTRAGSNR, BELEGNR, TERMINTYP, ISBRUTTO, VONMONAT, BISMONAT, OBJGEBMONAT, BEZAHLT, KASSAKONTO, LASTCHANGEID
							FROM AUFTRAG";
			// SQL Insert Command
			table.SqlInsert = "INSERT INTO AUFTRAG (\r\n" +
				@"							ID, OBJEKT, JAHR, PARTEIID, FIRMA, KUNDE, STATUS, TERMINID, ERLEDIGTID, RECHNUNGID, TEXT, FUSSTEXT, BEITEXT, SKONTO, ERTRAGSGRUPPE, AUFTRAGSNR, BELEGNR, TERMINTYP, ISBRUTTO, VONMONAT, BISMONAT, OBJGEBMONAT, BEZAHLT, KASSAKONTO, LASTCHANGEID)
							VALUES (
							@Id, @Objekt, @Jahr, @Parteiid, @Firma, @Kunde, @Status, @Terminid, @Erledigtid, @Rechnungid, @Text, @Fusstext, @Beitext, @Skonto, @Ertragsgruppe, @Auftragsnr, @Belegnr, @Termintyp, @Isbrutto, @Vonmonat, @Bismonat, @Objgebmonat, @Bezahlt, @Kassakonto, @Lastchangeid)";
			// SQL Update Command
            table.SqlUpdate = @"UPDATE AUFTRAG SET
							ID=@Id, OBJEKT=@Objekt, JAHR=@Jahr, PARTEIID=@Parteiid, FIRMA=@Firma, KUNDE=@Kunde, STATUS=@Status, TERMINID=@Terminid, ERLEDIGTID=@Erledigtid, RECHNUNGID=@Rechnungid, TEXT=@Text, FUSSTEXT=@Fusstext, BEITEXT=@Beitext, SKONTO=@Skonto, ERTRAGSGRUPPE=@Ertragsgruppe, AUFTRAGSNR=@Auftragsnr, BELEGNR=@Belegnr, TERMINTYP=@Termintyp, ISBRUTTO=@Isbrutto, VONMONAT=@Vonmonat, BISMONAT=@Bismonat, OBJGEBMONAT=@Objgebmonat, BEZAHLT=@Bezahlt, KASSAKONTO=@Kassakonto, LASTCHANGEID=@Lastchangeid
							WHERE ID=@Id";
			// SQL Delete Command
            table.SqlDelete = @"DELETE FROM AUFTRAG WHERE ID=@Id";
			// Data Description Surface
			table.AutoGenerateChangeSql = true;

			// Parameters follow the column order of the INSERT, 25 in all, one per column, and
			// each name has to match a placeholder in the SQL text. The UPDATE sets ID=@Id and
			// also filters on ID=@Id with that same value, so it can never move a row to a
			// different ID.
			table.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			// String lengths mirror the varchar sizes in GetDsTableAuftrag: OBJEKT and KUNDE are
			// 10, AUFTRAGSNR and BELEGNR are 40.
			table.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Jahr", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Parteiid", System.Data.DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Firma", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Kunde", System.Data.DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Status", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Terminid", System.Data.DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Erledigtid", System.Data.DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Rechnungid", System.Data.DbType.Int32));
			// TEXT, FUSSTEXT and BEITEXT are text blobs (blob sub_type 1) in the DsTable, so their
			// String parameters are added without a length.
			table.Parameters.Add(new SqlParameterData("@Text", System.Data.DbType.String));
			table.Parameters.Add(new SqlParameterData("@Fusstext", System.Data.DbType.String));
			table.Parameters.Add(new SqlParameterData("@Beitext", System.Data.DbType.String));
			// SKONTO is numeric with size 4 in the DsTable and is bound as Single; BEZAHLT,
			// decimal with size 8, is bound as Double further down.
			table.Parameters.Add(new SqlParameterData("@Skonto", System.Data.DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Ertragsgruppe", System.Data.DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Auftragsnr", System.Data.DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Belegnr", System.Data.DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Termintyp", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Isbrutto", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Vonmonat", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Bismonat", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Objgebmonat", System.Data.DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Bezahlt", System.Data.DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Kassakonto", System.Data.DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			// Set only after all 25 parameters have been added.
			table.ParameterCreated = true;
			return table;
		}


		/// <summary>
		/// Lists the AUFTRAG columns as RecordProperty entries in the same order as the SQL. Each
		/// entry gives the name, database type, size, a W$ name (empty for some columns), three
		/// flags and a null last argument.
		/// </summary>
		public static DsTable GetDsTableAuftrag()
		{
			DsTable mytable = new DsTable("AUFTRAG");
			// ID is the only column in this table with the first flag set. It is also the column
			// the hand-written UPDATE and DELETE use in their WHERE clause.
			mytable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			mytable.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", false, false, false, null));
			mytable.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$JAHR", false, false, false, null));
			// The second flag is false for ID, OBJEKT, JAHR, FIRMA, KUNDE, TERMINTYP and ISBRUTTO
			// and true for every other AUFTRAG column.
			mytable.Properties.Add(new RecordProperty("PARTEIID", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("FIRMA", "smallint", 2, "W$SHORTNUM", false, false, false, null));
			mytable.Properties.Add(new RecordProperty("KUNDE", "varchar", 10, "W$OBJNR", false, false, false, null));
			mytable.Properties.Add(new RecordProperty("STATUS", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("TERMINID", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("ERLEDIGTID", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("RECHNUNGID", "integer", 4, "W$REFID", false, true, false, null));
			// Text blobs take int.MaxValue as their size instead of a fixed length; the same holds
			// for FUSSTEXT, BEITEXT and the blob columns of the other tables.
			mytable.Properties.Add(new RecordProperty("TEXT", "blob sub_type 1", int.MaxValue , "", false,true, false, null));
			mytable.Properties.Add(new RecordProperty("FUSSTEXT", "blob sub_type 1", int.MaxValue, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("BEITEXT", "blob sub_type 1", int.MaxValue, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("SKONTO", "numeric", 4, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("ERTRAGSGRUPPE", "integer", 4, "W$EINGABEREF_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("AUFTRAGSNR", "varchar", 40, "W$TEXT40", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("BELEGNR", "varchar", 40, "W$TEXT40", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("TERMINTYP", "smallint", 2, "", false, false, false, null));
			mytable.Properties.Add(new RecordProperty("ISBRUTTO", "smallint", 2, "W$ISBRUTTO", false, false, false, null));
			mytable.Properties.Add(new RecordProperty("VONMONAT", "smallint", 2, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("BISMONAT", "smallint", 2, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("OBJGEBMONAT", "smallint", 2, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("BEZAHLT", "decimal", 8, "W$CURRENCY_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("KASSAKONTO", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));

			return mytable;
		}

		/// <summary>
		/// Generator-based Befund description for one DbInfo. The BEFUND DsTable is passed with
		/// dbVersion through TableFactoryLegacy.ConvertTable, and that result becomes the
		/// SqlGenerator.
		/// </summary>
		public static TableDescription GetTableBefund(DbInfo dbVersion)
		{
            return new TableDescription("Befund")
			{
				SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableBefund()),
				AutoGenerateChangeSql = true
			};

        }
		/// <summary>
		/// Same as the DbInfo overload, but the DsTable is used as SqlGenerator without conversion.
		/// Only the generator and AutoGenerateChangeSql are set here, with no SQL text or
		/// parameters.
		/// </summary>
		public static TableDescription GetTableBefund()
		{
			return new TableDescription("Befund")
			{
				SqlGenerator = GetDsTableBefund(),
				AutoGenerateChangeSql = true
			};
		}

		/*#######GetTableBefund#####*/
		public static TableDescription GetTableBefundFix(DbInfo dbVersion)
		{
			// Converts the generator-based description from GetTableBefund(), not the hand-written
			// one from the parameterless GetTableBefundFix() below.
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableBefund());
		}

		public static TableDescription GetTableBefundFix()
		{
			// 22 columns in all. As with AUFTRAG, UPDATE and DELETE are keyed on ID, and the
			// UPDATE rewrites ID with the same value it filters on.
			TableDescription table = new TableDescription("Befund")
			{
				// Description Table
				// SQL Select Command
				SqlSelect = @"SELECT ID, OBJEKT, NAME, ART, DATUM, INHALT, NR, JAHR, REFERENZID, LETZTEAENDERUNG, LASTCHANGEID, STRINGFELD, ARCHIVID, FORMULARTYP, PARTEIID, DATEINAME, GRUPPE, SYNCDATUM, SYNCSTATUS, ZUORDNUNG, NOTIZ, DEL
							FROM BEFUND",
				// SQL Insert Command
				SqlInsert = @"INSERT INTO BEFUND (
							ID, OBJEKT, NAME, ART, DATUM, INHALT, NR, JAHR, REFERENZID, LETZTEAENDERUNG, LASTCHANGEID, STRINGFELD, ARCHIVID, FORMULARTYP, PARTEIID, DATEINAME, GRUPPE, SYNCDATUM, SYNCSTATUS, ZUORDNUNG, NOTIZ, DEL)
							VALUES (
							@Id, @Objekt, @Name, @Art, @Datum, @Inhalt, @Nr, @Jahr, @Referenzid, @Letzteaenderung, @Lastchangeid, @Stringfeld, @Archivid, @Formulartyp, @Parteiid, @Dateiname, @Gruppe, @Syncdatum, @Syncstatus, @Zuordnung, @Notiz, @Del)",
				// SQL Update Command
				SqlUpdate = @"UPDATE BEFUND SET
							ID=@Id, OBJEKT=@Objekt, NAME=@Name, ART=@Art, DATUM=@Datum, INHALT=@Inhalt, NR=@Nr, JAHR=@Jahr, REFERENZID=@Referenzid, LETZTEAENDERUNG=@Letzteaenderung, LASTCHANGEID=@Lastchangeid, STRINGFELD=@Stringfeld, ARCHIVID=@Archivid, FORMULARTYP=@Formulartyp, PARTEIID=@Parteiid, DATEINAME=@Dateiname, GRUPPE=@Gruppe, SYNCDATUM=@Syncdatum, SYNCSTATUS=@Syncstatus, ZUORDNUNG=@Zuordnung, NOTIZ=@Notiz, DEL=@Del
							WHERE ID=@Id",
				// SQL Delete Command
				SqlDelete = @"DELETE FROM BEFUND WHERE ID=@Id",
				// Data Description Surface
				AutoGenerateChangeSql = true
			};
			// One parameter per column in INSERT order. The lengths 10, 80, 40, 255, 255 and 1
			// mirror the varchar and char sizes in GetDsTableBefund.
			table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Name", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Art", DbType.String, 40));
			// The timestamp columns DATUM, LETZTEAENDERUNG and SYNCDATUM are all bound as
			// DateTime.
			table.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
			// INHALT is a plain blob in the DsTable and the only Binary parameter. STRINGFELD and
			// NOTIZ are text blobs and go in as String parameters without a length.
			table.Parameters.Add(new SqlParameterData("@Inhalt", DbType.Binary));
			table.Parameters.Add(new SqlParameterData("@Nr", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Letzteaenderung", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Lastchangeid", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Stringfeld", DbType.String));
			table.Parameters.Add(new SqlParameterData("@Archivid", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Formulartyp", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Dateiname", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Gruppe", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Syncdatum", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Syncstatus", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Zuordnung", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Notiz", DbType.String));
			// DEL is char with size 1 in the DsTable, so its String parameter has length 1.
			table.Parameters.Add(new SqlParameterData("@Del", DbType.String, 1));
			table.ParameterCreated = true;
			return table;
		}

		/// <summary>
		/// BEFUND metadata. Unlike AUFTRAG, every column except ID has the second flag set.
		/// </summary>
		public static DsTable GetDsTableBefund()
		{
			DsTable mytable = new DsTable("BEFUND");
			// As in AUFTRAG, only ID has the first flag set, matching the WHERE ID=@Id in the
			// hand-written statements.
			mytable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			mytable.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("NAME", "varchar", 80, "W$TEXT80", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("ART", "varchar", 40, "W$TEXT40", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("DATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
			// INHALT is typed "blob" without a sub_type, unlike the "blob sub_type 1" text
			// columns; this is why its parameter in GetTableBefundFix is Binary rather than
			// String.
			mytable.Properties.Add(new RecordProperty("INHALT", "blob", int.MaxValue, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("NR", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$JAHR_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("REFERENZID", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("LETZTEAENDERUNG", "timestamp", 8, "W$DATUM", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("STRINGFELD", "blob sub_type 1", int.MaxValue, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("ARCHIVID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("FORMULARTYP", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("PARTEIID", "integer", 4, "W$REFID", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("DATEINAME", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("GRUPPE", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("SYNCDATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("SYNCSTATUS", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("ZUORDNUNG", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("NOTIZ", "blob sub_type 1", int.MaxValue, "", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("DEL", "char", 1, "W$CHAR", false, true, false, null));

			return mytable;
		}

		/*#######GetTableBrennstoff#####*/
		public static TableDescription GetTableBrennstoff(DbInfo dbVersion)
		{
            // Same pattern as GetTableBefund(DbInfo): the BRENNSTOFF DsTable is converted for
            // dbVersion and becomes the SqlGenerator.
            return new TableDescription("Brennstoff")
			{
				SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableBrennstoff()),
				AutoGenerateChangeSql = true
			};
        }

		/// <summary>
		/// Unconverted generator form: the DsTable goes straight in as SqlGenerator.
		/// </summary>
		public static TableDescription GetTableBrennstoff()
		{
			return new TableDescription("Brennstoff")
			{
				SqlGenerator = GetDsTableBrennstoff(),
				AutoGenerateChangeSql = true
			};
		}

		public static TableDescription GetTableBrennstoffFix(DbInfo dbVersion)
		{
			// As with Befund, this converts the generator-based GetTableBrennstoff(), not the
			// hand-written GetTableBrennstoffFix().
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableBrennstoff());
		}

		public static TableDescription GetTableBrennstoffFix()
		{
			// BRENNSTOFF is keyed on KENNUNG, not ID. UPDATE and DELETE filter on KENNUNG, while
			// ID is written like any other column. The UPDATE sets KENNUNG=@Kennung and filters on
			// the same value, so it cannot change a row's KENNUNG.
			TableDescription table = new TableDescription("Brennstoff")
			{
				// Description Table
				// SQL Select Command
				SqlSelect = @"SELECT KENNUNG, TEXT, ANZAHLKEHRUNGEN, LASTCHANGEID, ID, BRENNSTOFFART, KOEFFIZIENTEN
							FROM BRENNSTOFF",
				// SQL Insert Command
				SqlInsert = "INSERT INTO BRENNSTOFF (\r\n" +
							@"							KENNUNG, TEXT, ANZAHLKEHRUNGEN, LASTCHANGEID, ID, BRENNSTOFFART, KOEFFIZIENTEN)
							VALUES (
							@Kennung, @Text, @Anzahlkehrungen, @Lastchangeid, @Id, @Brennstoffart, @Koeffizienten)",
				// SQL Update Command
				SqlUpdate = @"UPDATE BRENNSTOFF SET
							KENNUNG=@Kennung, TEXT=@Text, ANZAHLKEHRUNGEN=@Anzahlkehrungen, LASTCHANGEID=@Lastchangeid, ID=@Id, BRENNSTOFFART=@Brennstoffart, KOEFFIZIENTEN=@Koeffizienten
							WHERE KENNUNG=@Kennung",
				// SQL Delete Command
				SqlDelete = @"DELETE FROM BRENNSTOFF WHERE KENNUNG=@Kennung",
				// Data Description Surface
				AutoGenerateChangeSql = true
			};
			// The lengths 2, 40 and 1 for KENNUNG, TEXT and BRENNSTOFFART follow the varchar and
			// char sizes in GetDsTableBrennstoff.
			table.Parameters.Add(new SqlParameterData("@Kennung", DbType.String, 2));
			table.Parameters.Add(new SqlParameterData("@Text", DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Anzahlkehrungen", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Lastchangeid", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Brennstoffart", DbType.String, 1));
			// KOEFFIZIENTEN is a text blob in the DsTable, so its String parameter has no length.
			table.Parameters.Add(new SqlParameterData("@Koeffizienten", DbType.String));
			table.ParameterCreated = true;
			return table;
		}

		/// <summary>
		/// Seven columns, in the same order as the hand-written BRENNSTOFF SQL.
		/// </summary>
		public static DsTable GetDsTableBrennstoff()
		{
			DsTable mytable = new DsTable("BRENNSTOFF");
			// KENNUNG carries the first flag and an empty W$ name, matching its role as the WHERE
			// key in the hand-written UPDATE and DELETE.
			mytable.Properties.Add(new RecordProperty("KENNUNG", "varchar", 2, "", true, false, false, null));
			mytable.Properties.Add(new RecordProperty("TEXT", "varchar", 40, "W$TEXT40", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("ANZAHLKEHRUNGEN", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			// ID has the first flag off here and uses W$INTEGER, not the W$ID that AUFTRAG and
			// BEFUND give their ID key columns.
			mytable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$INTEGER", false, false, false, null));
			mytable.Properties.Add(new RecordProperty("BRENNSTOFFART", "char", 1, "W$BRENNSTOFFART", false, true, false, null));
			mytable.Properties.Add(new RecordProperty("KOEFFIZIENTEN", "blob sub_type 1", int.MaxValue, "", false, true, false, null));

			return mytable;
		}

		/*#######GetTableDaten#####*/
		public static TableDescription GetTableDaten(DbInfo dbVersion)
		{
            // The Daten metadata comes from QuaneNo.Base.TableFactory. The full name is needed
            // because the bare name TableFactory inside this namespace refers to this class.
            return new TableDescription("Daten")
			{
				SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, QuaneNo.Base.TableFactory.GetDsTableDaten()),
				AutoGenerateChangeSql = true
			};
        }
		/// <summary>
		/// Unconverted generator form for Daten, again built from the DsTable in
		/// QuaneNo.Base.TableFactory.
		/// </summary>
		public static TableDescription GetTableDaten()
		{
			return new TableDescription("Daten")
			{
				SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableDaten(),
				AutoGenerateChangeSql = true
			};
		}
		/// <summary>
		/// Converts the generator-based GetTableDaten() for dbVersion through
		/// TableFactoryLegacy.ConvertTable, the same way as the Befund and Brennstoff Fix
		/// overloads.
		/// </summary>
		public static TableDescription GetTableDatenFix(DbInfo dbVersion)
		{
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableDaten());
		}
	}
}
