using System;
using System.Data;
using System.Runtime.CompilerServices;
using QuaneNo;
using QuaneNo.Base.TablesEnhanced;
using MeldaVex.DBConnection;


/********************************************************************/
namespace QuaneNo.Base {
  public partial class TableFactory {
    /// <summary>
    /// Hand-written SQL for Daten. The INSERT column list, the UPDATE assignments and the parameter
    /// list all follow one sequence: ID, OBJEKT, DATUM, BLOBTYP, NAME, EXTENSION, DATA, STEUER.
    /// </summary>
    static public TableDescription GetTableDatenFix() {
      TableDescription result =
        new TableDescription("Daten") {
          SqlSelect =
            @"SELECT ID, OBJEKT, DATUM, BLOBTYP, NAME, EXTENSION, DATA, STEUER
							FROM Daten",
          SqlInsert =
            @"INSERT INTO Daten (ID, OBJEKT, DATUM, BLOBTYP, NAME, EXTENSION, DATA, STEUER)
							VALUES (
							@ID, @OBJEKT, @DATUM, @BLOBTYP, @NAME, @EXTENSION, @DATA, @STEUER)",
          SqlUpdate =
            @"UPDATE Daten SET
							OBJEKT=@OBJEKT, DATUM=@DATUM, BLOBTYP=@BLOBTYP, NAME=@NAME, EXTENSION=@EXTENSION, DATA=@DATA, STEUER=@STEUER
							WHERE ID=@ID",
          SqlDelete =
            @"DELETE FROM Daten WHERE ID=@Id",
          AutoGenerateChangeSql = true
        };

      result.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
      result.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
      result.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
      result.Parameters.Add(new SqlParameterData("@Blobtyp", DbType.Int32));
      result.Parameters.Add(new SqlParameterData("@Name", DbType.String, 256));
      result.Parameters.Add(new SqlParameterData("@Extension", DbType.String, 10));
      // DATA and STEUER are bound as Binary with no size, matching the blob columns declared in
      // GetDsTableDaten.
      result.Parameters.Add(new SqlParameterData("@Data", DbType.Binary));
      result.Parameters.Add(new SqlParameterData("@Steuer", DbType.Binary));            
      // Set after the last parameter is added, as in every hand-written description in this class.
      result.ParameterCreated = true;
      return result;
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Daten' table description that copies 
    /// the structure of the 'DATEN' table.
    /// </summary>
    static public DsTable GetDsTableDaten() {
      // The table name is given as "Daten", while the other DsTable builders here use upper-case
      // names such as "EINGABE".
      DsTable result = new DsTable("Daten");
      result.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false));
      result.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", false, true, false));
      result.Properties.Add(new RecordProperty("DATUM", "varchar", 80, "W$DATUM_NOW", false, true, false));
      result.Properties.Add(new RecordProperty("BLOBTYP", "integer", 4, "", false, false, false));
      result.Properties.Add(new RecordProperty("NAME", "varchar", 255, "", false, true, false));
      result.Properties.Add(new RecordProperty("EXTENSION", "varchar", 10, "W$EXTENSION", false, true, false));
      // Int32.MaxValue (2147483647) is the declared size of both blob columns.
      result.Properties.Add(new RecordProperty("DATA", "blob", Int32.MaxValue, "", false, true, false));
      result.Properties.Add(new RecordProperty("STEUER", "blob", Int32.MaxValue, "", false, true, false));
      return result;
    }



    /********************************************************************/
    /// <summary>
    /// Returns the 'Eingabe' table description saved in the TableFactory 
    /// that is targeted for the desired database version/type.
    /// </summary>
    /// <param name="dbVersion">
    /// Version of the desired database.
    /// </param>
    static public TableDescription GetTableEingabe(DbInfo dbVersion) {
      // The DsTable is converted for the given database before it becomes the SQL generator. The
      // overload without DbInfo uses it unconverted.
      TableDescription result =
        new TableDescription("Eingabe") {
          SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableEingabe()),
          AutoGenerateChangeSql = true
        };
      return result;
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Eingabe' table description saved in the TableFactory.
    /// </summary>
    static public TableDescription GetTableEingabe() {
      TableDescription result =
        new TableDescription("Eingabe") {
          SqlGenerator = GetDsTableEingabe(),
          AutoGenerateChangeSql = true
        };
      return result;
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Eingabe' table description that is targeted 
    /// for the desired database version/type and provided with 
    /// hardcoded SQL statements.
    /// </summary>
    /// <param name="dbVersion">
    /// Version of the desired database.
    /// </param>
    static public TableDescription GetTableEingabeFix(DbInfo dbVersion) {
      // Converts the generator-based description from GetTableEingabe(), not the hand-written SQL
      // of GetTableEingabeFix().
      return TableFactoryLegacy.ConvertTable(dbVersion, GetTableEingabe());
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Eingabe' table description that is provided 
    /// with hardcoded SQL statements.
    /// </summary>
    static public TableDescription GetTableEingabeFix() {
      // UPDATE also assigns ID=@Id. Because the WHERE clause uses the same parameter, the id is
      // written back with its own value.
      TableDescription result =
        new TableDescription("Eingabe") {
          SqlSelect =
            @"SELECT ID, WERT, TYP, KENNUNG
							FROM EINGABE",
          SqlInsert =
            @"INSERT INTO EINGABE (
							ID, WERT, TYP, KENNUNG)
							VALUES (
							@Id, @Wert, @Typ, @Kennung)",
          SqlUpdate =
            @"UPDATE EINGABE SET
							ID=@Id, WERT=@Wert, TYP=@Typ, KENNUNG=@Kennung
							WHERE ID=@Id",
          SqlDelete =
            @"DELETE FROM EINGABE WHERE ID=@Id",
          AutoGenerateChangeSql = true
        };

      // Sizes match GetDsTableEingabe: WERT is 255 and KENNUNG is 10. TYP is smallint, hence
      // Int16.
      result.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
      result.Parameters.Add(new SqlParameterData("@Wert", DbType.String, 255));
      result.Parameters.Add(new SqlParameterData("@Typ", DbType.Int16));
      result.Parameters.Add(new SqlParameterData("@Kennung", DbType.String, 10));
      result.ParameterCreated = true;
      return result;
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Eingabe' table description that copies 
    /// the structure of the 'EINGABE' table.
    /// </summary>
    static public DsTable GetDsTableEingabe() {
      DsTable result = new DsTable("EINGABE");
      result.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false));
      result.Properties.Add(new RecordProperty("WERT", "varchar", 255, "W$EINGABE", false, true, false));
      result.Properties.Add(new RecordProperty("TYP", "smallint", 2, "W$SHORTNUM", false, false, false));
      result.Properties.Add(new RecordProperty("KENNUNG", "varchar", 10, "W$OBJNR_N", false, true, false));
      return result;

    }

  



    /********************************************************************/
    /// <summary>
    /// Returns the 'Emission' table description saved in the TableFactory 
    /// that is targeted for the desired database version/type.
    /// </summary>
    /// <param name="dbVersion">
    /// Version of the desired database.
    /// </param>
    static public TableDescription GetTableEmission(DbInfo dbVersion) {
      TableDescription result =
        new TableDescription("Emission") {
          SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, ValreVio.TableFactory.GetDsTableEmission()),
          AutoGenerateChangeSql = true
        };
      return result;
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Emission' table description saved in the TableFactory.
    /// </summary>
    static public TableDescription GetTableEmission() {
      TableDescription result =
        new TableDescription("Emission") {
          SqlGenerator = ValreVio.TableFactory.GetDsTableEmission(),
          AutoGenerateChangeSql = true
        };
      return result;
    }


    /********************************************************************/
    /// <summary>
    /// Returns the 'Emission' table description that is targeted 
    /// for the desired database version/type and provided with 
    /// hardcoded Sql statements.
    /// </summary>
    /// <param name="dbVersion">
    /// Version of the desired database.
    /// </param>
    static public TableDescription GetTableEmissionFix(DbInfo dbVersion) {
      // Converts the generator-based GetTableEmission(), not the hand-written
      // GetTableEmissionFix().
      return TableFactoryLegacy.ConvertTable(dbVersion, GetTableEmission());
    }



  }
}
