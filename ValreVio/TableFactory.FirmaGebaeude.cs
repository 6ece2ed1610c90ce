/*
 * Describes the FIRMA, GEBAEUDE and Jahresobjekte tables for the data layer in two forms: column
 * schemas built as DsTable lists of RecordProperty entries, and TableDescription objects that
 * either carry hand-written SQL with typed parameters or use a DsTable as their SqlGenerator. The
 * overloads that take a DbInfo pass a schema or a whole description through
 * TableFactoryLegacy.ConvertTable so that it is adapted to the given database. Every
 * TableDescription constructed here sets AutoGenerateChangeSql. Where a table has both forms, its
 * columns are spelled out in the SQL strings, the parameter list and the DsTable, and these copies
 * must be kept in step.
 */
using System.Data;

using MeldaVex.DBConnection;

namespace ValreVio
{
	public partial class TableFactory
	{
      #region Firma

      /// <summary>
      /// Passes the description returned by GetTableFirma() to TableFactoryLegacy.ConvertTable
      /// together with dbVersion and returns the converted result unchanged.
      /// </summary>
      public static TableDescription GetTableFirmaFix(DbInfo dbVersion)
      {
         return QuaneNo.Base.TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableFirma());
      }

      /// <summary>
      /// Builds the FIRMA description from fixed SQL rather than a generator. The four statements,
      /// the parameter list and GetDsTableFirma each name the same forty columns, so adding,
      /// removing or renaming a column means editing all six places.
      /// </summary>
      public static TableDescription GetTableFirmaFix()
      {
         TableDescription td = new TableDescription("Firma");
         td.SqlSelect = @"SELECT BEZEICHNUNG, PERSON, MAHNGEBUEHR_1, MAHNGEBUEHR_2, MAHNGEBUEHR_3, MAHNTEXT_1, MAHNTEXT_2, MAHNTEXT_3, WERBUNG, ID, VERZUGSZINSEN, FIRMENBUCHNR, LOGO, DVRNR, UIDNR, BANK, TEXT1, TEXT2, TEXT3, TEXT4, TEXT5, VERZUGSZINSEN_2, VERZUGSZINSEN_3, LASTCHANGEID, DGNR, CREDITORID, BETRIEBNR, HDBUSER, HDBPASSWORT, EIBLIEFERID, EIBUSER, EIBPASSWORT, STRINGFELD, FREI1, FREI2, FREI3, FREI4, FREI5, STEUERNR, EIBLFDNR
							FROM FIRMA";
         // The VALUES list has one parameter per column, in the same order as the column list, and
         // every name must match an entry in Parameters below.
         td.SqlInsert = @"INSERT INTO FIRMA (
							BEZEICHNUNG, PERSON, MAHNGEBUEHR_1, MAHNGEBUEHR_2, MAHNGEBUEHR_3, MAHNTEXT_1, MAHNTEXT_2, MAHNTEXT_3, WERBUNG, ID, VERZUGSZINSEN, FIRMENBUCHNR, LOGO, DVRNR, UIDNR, BANK, TEXT1, TEXT2, TEXT3, TEXT4, TEXT5, VERZUGSZINSEN_2, VERZUGSZINSEN_3, LASTCHANGEID, DGNR, CREDITORID, BETRIEBNR, HDBUSER, HDBPASSWORT, EIBLIEFERID, EIBUSER, EIBPASSWORT, STRINGFELD, FREI1, FREI2, FREI3, FREI4, FREI5, STEUERNR, EIBLFDNR)
							VALUES (
							@Bezeichnung, @Person, @Mahngebuehr_1, @Mahngebuehr_2, @Mahngebuehr_3, @Mahntext_1, @Mahntext_2, @Mahntext_3, @Werbung, @Id, @Verzugszinsen, @Firmenbuchnr, @Logo, @Dvrnr, @Uidnr, @Bank, @Text1, @Text2, @Text3, @Text4, @Text5, @Verzugszinsen_2, @Verzugszinsen_3, @Lastchangeid, @Dgnr, @Creditorid, @Betriebnr, @Hdbuser, @Hdbpasswort, @Eiblieferid, @Eibuser, @Eibpasswort, @Stringfeld, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Steuernr, @Eiblfdnr)";
         // Rows are matched on BEZEICHNUNG, which is also in the SET list with the same parameter,
         // so that assignment never changes the value. An update rewrites the other columns,
         // including ID, of every row with that BEZEICHNUNG.
         td.SqlUpdate = @"UPDATE FIRMA SET
							BEZEICHNUNG=@Bezeichnung, PERSON=@Person, MAHNGEBUEHR_1=@Mahngebuehr_1, MAHNGEBUEHR_2=@Mahngebuehr_2, MAHNGEBUEHR_3=@Mahngebuehr_3, MAHNTEXT_1=@Mahntext_1, MAHNTEXT_2=@Mahntext_2, MAHNTEXT_3=@Mahntext_3, WERBUNG=@Werbung, ID=@Id, VERZUGSZINSEN=@Verzugszinsen, FIRMENBUCHNR=@Firmenbuchnr, LOGO=@Logo, DVRNR=@Dvrnr, UIDNR=@Uidnr, BANK=@Bank, TEXT1=@Text1, TEXT2=@Text2, TEXT3=@Text3, TEXT4=@Text4, TEXT5=@Text5, VERZUGSZINSEN_2=@Verzugszinsen_2, VERZUGSZINSEN_3=@Verzugszinsen_3, LASTCHANGEID=@Lastchangeid, DGNR=@Dgnr, CREDITORID=@Creditorid, BETRIEBNR=@Betriebnr, HDBUSER=@Hdbuser, HDBPASSWORT=@Hdbpasswort, EIBLIEFERID=@Eiblieferid, EIBUSER=@Eibuser, EIBPASSWORT=@Eibpasswort, STRINGFELD=@Stringfeld, FREI1=@Frei1, FREI2=@Frei2, FREI3=@Frei3, FREI4=@Frei4, FREI5=@Frei5, STEUERNR=@Steuernr, EIBLFDNR=@Eiblfdnr
							WHERE BEZEICHNUNG=@Bezeichnung";
         // Uses the same key as the update, so every row whose BEZEICHNUNG equals the parameter is
         // removed.
         td.SqlDelete = @"DELETE FROM FIRMA WHERE BEZEICHNUNG=@Bezeichnung";
         td.AutoGenerateChangeSql = true;
         // Bound as Int16 to match the smallint BEZEICHNUNG in GetDsTableFirma. It is the key
         // parameter of UPDATE and DELETE. The parameters follow the column order of the INSERT
         // statement.
         td.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.Int16));
         td.Parameters.Add(new SqlParameterData("@Person", DbType.Int32));
         // The decimal MAHNGEBUEHR columns of the schema are bound as Double, while the numeric
         // VERZUGSZINSEN columns further down are bound as Single.
         td.Parameters.Add(new SqlParameterData("@Mahngebuehr_1", DbType.Double));
         td.Parameters.Add(new SqlParameterData("@Mahngebuehr_2", DbType.Double));
         td.Parameters.Add(new SqlParameterData("@Mahngebuehr_3", DbType.Double));
         // Text-blob columns get String parameters without a size. Varchar columns carry their
         // declared length; for example FIRMENBUCHNR gets 10, the same as its varchar size in the
         // schema.
         td.Parameters.Add(new SqlParameterData("@Mahntext_1", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Mahntext_2", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Mahntext_3", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Werbung", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
         td.Parameters.Add(new SqlParameterData("@Verzugszinsen", DbType.Single));
         td.Parameters.Add(new SqlParameterData("@Firmenbuchnr", DbType.String, 10));
         // LOGO is the one plain blob column and so the only parameter of type Binary.
         td.Parameters.Add(new SqlParameterData("@Logo", DbType.Binary));
         td.Parameters.Add(new SqlParameterData("@Dvrnr", DbType.String, 10));
         td.Parameters.Add(new SqlParameterData("@Uidnr", DbType.String, 15));
         td.Parameters.Add(new SqlParameterData("@Bank", DbType.Int32));
         td.Parameters.Add(new SqlParameterData("@Text1", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Text2", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Text3", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Text4", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Text5", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Verzugszinsen_2", DbType.Single));
         td.Parameters.Add(new SqlParameterData("@Verzugszinsen_3", DbType.Single));
         td.Parameters.Add(new SqlParameterData("@Lastchangeid", DbType.Int32));
         td.Parameters.Add(new SqlParameterData("@Dgnr", DbType.String, 20));
         td.Parameters.Add(new SqlParameterData("@Creditorid", DbType.String, 40));
         td.Parameters.Add(new SqlParameterData("@Betriebnr", DbType.String, 20));
         td.Parameters.Add(new SqlParameterData("@Hdbuser", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Hdbpasswort", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Eiblieferid", DbType.String, 20));
         td.Parameters.Add(new SqlParameterData("@Eibuser", DbType.String, 20));
         td.Parameters.Add(new SqlParameterData("@Eibpasswort", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Stringfeld", DbType.String));
         td.Parameters.Add(new SqlParameterData("@Frei1", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Frei2", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Frei3", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Frei4", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Frei5", DbType.String, 255));
         td.Parameters.Add(new SqlParameterData("@Steuernr", DbType.String, 40));
         td.Parameters.Add(new SqlParameterData("@Eiblfdnr", DbType.Int32));
         // Marks the parameter list above as already built for this description.
         td.ParameterCreated = true;
         return td;
      }

      /// <summary>
      /// Lists FIRMA's columns as RecordProperty entries. Each entry gives the column name, the SQL
      /// type, a size (2 for smallint, 4 for integer, the length for varchar, int.MaxValue for
      /// blobs), a W$ domain name or an empty string, and then three flags. The fifth argument is
      /// true only for BEZEICHNUNG, the column the fixed SQL keys on.
      /// </summary>
      public static DsTable GetDsTableFirma()
      {
         DsTable table;
         table = new DsTable("FIRMA");
         table.Properties.Add(new RecordProperty("BEZEICHNUNG", "smallint", 2, "W$SHORTNUM", true, false, false));
         table.Properties.Add(new RecordProperty("PERSON", "integer", 4, "W$ID", false, false, false));
         table.Properties.Add(new RecordProperty("MAHNGEBUEHR_1", "decimal", 8, "W$CURRENCY", false, false, false));
         table.Properties.Add(new RecordProperty("MAHNGEBUEHR_2", "decimal", 8, "W$CURRENCY", false, false, false));
         table.Properties.Add(new RecordProperty("MAHNGEBUEHR_3", "decimal", 8, "W$CURRENCY", false, false, false));
         // Text columns use the Firebird text-blob type blob sub_type 1 with size int.MaxValue, so
         // no length limit is recorded. The parameterless GetTableFirmaFix binds them as String
         // without a size.
         table.Properties.Add(new RecordProperty("MAHNTEXT_1", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("MAHNTEXT_2", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("MAHNTEXT_3", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("WERBUNG", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", false, false, false));
         // VERZUGSZINSEN and its _2 and _3 variants are numeric with size 4 and share the
         // W$PROZ100 domain.
         table.Properties.Add(new RecordProperty("VERZUGSZINSEN", "numeric", 4, "W$PROZ100", false, true, false));
         table.Properties.Add(new RecordProperty("FIRMENBUCHNR", "varchar", 10, "", false, true, false));
         table.Properties.Add(new RecordProperty("LOGO", "blob", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("DVRNR", "varchar", 10, "", false, true, false));
         table.Properties.Add(new RecordProperty("UIDNR", "varchar", 15, "W$UIDNR", false, true, false));
         table.Properties.Add(new RecordProperty("BANK", "integer", 4, "W$REFID", false, true, false));
         table.Properties.Add(new RecordProperty("TEXT1", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("TEXT2", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("TEXT3", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("TEXT4", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("TEXT5", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("VERZUGSZINSEN_2", "numeric", 4, "W$PROZ100", false, true, false));
         table.Properties.Add(new RecordProperty("VERZUGSZINSEN_3", "numeric", 4, "W$PROZ100", false, true, false));
         table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false));
         table.Properties.Add(new RecordProperty("DGNR", "varchar", 20, "W$TEXT20", false, true, false));
         table.Properties.Add(new RecordProperty("CREDITORID", "varchar", 40, "W$TEXT40", false, true, false));
         table.Properties.Add(new RecordProperty("BETRIEBNR", "varchar", 20, "W$TEXT20", false, true, false));
         table.Properties.Add(new RecordProperty("HDBUSER", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("HDBPASSWORT", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("EIBLIEFERID", "varchar", 20, "W$TEXT20", false, true, false));
         table.Properties.Add(new RecordProperty("EIBUSER", "varchar", 20, "W$TEXT20", false, true, false));
         table.Properties.Add(new RecordProperty("EIBPASSWORT", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("STRINGFELD", "blob sub_type 1", int.MaxValue, "", false, true, false));
         table.Properties.Add(new RecordProperty("FREI1", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("FREI2", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("FREI3", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("FREI4", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("FREI5", "varchar", 255, "W$TEXTLARGE", false, true, false));
         table.Properties.Add(new RecordProperty("STEUERNR", "varchar", 40, "W$TEXT40", false, true, false));
         // EIBLFDNR is an integer with an empty domain string, unlike the other integer columns
         // here, which name W$ID or W$REFID.
         table.Properties.Add(new RecordProperty("EIBLFDNR", "integer", 4, "", false, true, false));
         return table;
      }
      #endregion

      #region Gebaeude

      /// <summary>
      /// Holds no SQL of its own. ConvertTable adapts the GEBAEUDE schema to dbVersion, and the
      /// converted result becomes the SqlGenerator from which statements are produced.
      /// </summary>
      public static TableDescription GetTableGebaeude(DbInfo dbVersion)
      {
         TableDescription td = new TableDescription("Gebaeude");
         td.SqlGenerator = QuaneNo.Base.TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableGebaeude());
         td.AutoGenerateChangeSql = true;
         return td;
      }

      /// <summary>
      /// Same as the overload above, but uses the DsTable from GetDsTableGebaeude as SqlGenerator
      /// without any conversion.
      /// </summary>
      public static TableDescription GetTableGebaeude()
      {
         TableDescription td = new TableDescription("Gebaeude");
         td.SqlGenerator = GetDsTableGebaeude();
         td.AutoGenerateChangeSql = true;
         return td;
      }
      /// <summary>
      /// Converts the generator-based description from GetTableGebaeude() for dbVersion. It does
      /// not use the hand-written description from the parameterless GetTableGebaeudeFix.
      /// </summary>
      public static TableDescription GetTableGebaeudeFix(DbInfo dbVersion)
      {
         return QuaneNo.Base.TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableGebaeude());
      }

      /// <summary>
      /// Hand-written counterpart of GetDsTableGebaeude for the three GEBAEUDE columns, with rows
      /// keyed on ID instead of BEZEICHNUNG as in FIRMA.
      /// </summary>
      public static TableDescription GetTableGebaeudeFix()
      {
         TableDescription td = new TableDescription("Gebaeude");
         td.SqlSelect = @"SELECT ID, OBJEKTNR, BEZEICHNUNG
							FROM GEBAEUDE";
         td.SqlInsert = @"INSERT INTO GEBAEUDE (
							ID, OBJEKTNR, BEZEICHNUNG)
							VALUES (
							@Id, @Objektnr, @Bezeichnung)";
         // ID is both the match key and a SET column with the same parameter, so an update leaves
         // ID as it is and rewrites only OBJEKTNR and BEZEICHNUNG.
         td.SqlUpdate = @"UPDATE GEBAEUDE SET
							ID=@Id, OBJEKTNR=@Objektnr, BEZEICHNUNG=@Bezeichnung
							WHERE ID=@Id";
         td.SqlDelete = @"DELETE FROM GEBAEUDE WHERE ID=@Id";
         td.AutoGenerateChangeSql = true;
         // The sizes 10 and 40 repeat the varchar lengths of OBJEKTNR and BEZEICHNUNG in
         // GetDsTableGebaeude and must change together with them.
         td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
         td.Parameters.Add(new SqlParameterData("@Objektnr", DbType.String, 10));
         td.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 40));
         td.ParameterCreated = true;
         return td;
      }

      /// <summary>
      /// Schema for GEBAEUDE. Both GetTableGebaeude overloads use it as their SqlGenerator,
      /// converted or as is.
      /// </summary>
      public static DsTable GetDsTableGebaeude()
      {
         DsTable table;
         table = new DsTable("GEBAEUDE");
         // ID is the only column here with the fifth argument set, and it is also the key in the
         // fixed UPDATE and DELETE.
         table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false));
         table.Properties.Add(new RecordProperty("OBJEKTNR", "varchar", 10, "W$OBJNR", false, false, false));
         table.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 40, "", false, false, false));
         return table;
      }
      #endregion

      #region Jahresobjekte

      /// <summary>
      /// Follows the GEBAEUDE pattern. The schema from GetDsTableJahresobjekte is converted for
      /// dbVersion and becomes the SqlGenerator of a description that holds no SQL of its own.
      /// </summary>
      public static TableDescription GetTableJahresobjekte(DbInfo dbVersion)
      {
         TableDescription td = new TableDescription("Jahresobjekte");
         td.SqlGenerator = QuaneNo.Base.TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableJahresobjekte());
         td.AutoGenerateChangeSql = true;
         return td;
      }

      /// <summary>
      /// Uses the Jahresobjekte schema unconverted as SqlGenerator.
      /// </summary>
      public static TableDescription GetTableJahresobjekte()
      {
         TableDescription td = new TableDescription("Jahresobjekte");
         td.SqlGenerator = GetDsTableJahresobjekte();
         td.AutoGenerateChangeSql = true;
         return td;
      }
      /// <summary>
      /// Converts the whole generator-based description from GetTableJahresobjekte() for dbVersion.
      /// Unlike FIRMA and GEBAEUDE, this region has no parameterless Fix overload with hand-written
      /// SQL.
      /// </summary>
      public static TableDescription GetTableJahresobjekteFix(DbInfo dbVersion)
      {
         return QuaneNo.Base.TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableJahresobjekte());
      }
      #endregion
	}
}
