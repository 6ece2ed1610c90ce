/*
 * Builds column descriptions for the EMISSION and ERSCHWERNIS tables and wraps the ERSCHWERNIS and
 * FEUERSTAETTE descriptions in TableDescription objects. Each DsTable factory creates a new
 * DsTable and adds one RecordProperty per column, in column order. The TableDescription factories
 * use that DsTable in one of two ways: directly as SqlGenerator, or after
 * TableFactoryLegacy.ConvertTable has adapted it to a given DbInfo. GetTableErschwernisFix()
 * instead carries hand-written SQL and a filled parameter list. No state is shared between calls,
 * because every method builds its objects anew.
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
        ///     Gibt die Tabellendiskription der Tabelle EMISSION zurück.
        /// </summary>
        /// <returns>
        ///     Instanz
        /// </returns>
        public static DsTable GetDsTableEmission()
        {
            // A new DsTable is created on every call, so a caller can change the returned column
            // list without affecting later callers.
            DsTable table = new DsTable("EMISSION");
            // Each RecordProperty takes the column name, its SQL type, a size, a W$ string and
            // three flags. ID is the only EMISSION column whose first flag is true. It is also one
            // of five columns, with OBJEKT, FEUERSTAETTE, DATUM and EINHEIT, whose second flag is
            // false.
            table.Properties.Add(new RecordProperty(
                "ID", "integer", 4, "W$ID", true, false, false));
            table.Properties.Add(new RecordProperty(
                "OBJEKT", "varchar", 10, "W$OBJNR", false, false, false));
            table.Properties.Add(new RecordProperty(
                "FEUERSTAETTE", "varchar", 10, "W$SHORTNAME", false, false, false));
            // The size follows the storage width of the type. A timestamp gets 8, an integer 4, a
            // smallint 2 and a char(1) 1.
            table.Properties.Add(new RecordProperty(
                "DATUM", "timestamp", 8, "W$DATUM_NOW", false, false, false));
            // From PRUEFER onward, every column has its second flag set to true, except EINHEIT
            // further down.
            table.Properties.Add(new RecordProperty(
                "PRUEFER", "integer", 4, "W$REFID", false, true, false));
            // Numeric columns in this table are all declared with size 4, whatever their meaning.
            table.Properties.Add(new RecordProperty(
                "BELASTUNG", "numeric", 4, "W$PROZ100", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ART", "varchar", 40, "W$TEXT40", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_ABGASTEMP", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_HEIZRAUMTEMP", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_CO2", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_RUSSZAHL", "smallint", 2, "W$RUSSZAHL", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_STAUBGEHALT", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_O2", "numeric", 4, "W$KOMMA", false, true, false));
            // Single-character columns with W$BOOLCHECK, such as OELFREIHEIT, OK and the block
            // from KESSELDICHT to ZUSATZEINR, share one pattern: char, size 1, second flag true.
            table.Properties.Add(new RecordProperty(
                "OELFREIHEIT", "char", 1, "W$BOOLCHECK", false, true, false));
            // "blob sub_type 1" is the Firebird text blob type. It has no fixed width, so
            // int.MaxValue stands in for the size. STRINGFELD below is declared the same way.
            table.Properties.Add(new RecordProperty(
                "NOTIZ", "blob sub_type 1", int.MaxValue, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_H2OTEMP", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_DRUCK", "numeric", 4, "W$KOMMA", false, true, false));
            // Unlike the EM_ columns above, which pass W$KOMMA, EM_CO through EM_NOUNVERD pass an
            // empty fourth argument. Any code that reads that argument sees these four columns
            // differently.
            table.Properties.Add(new RecordProperty(
                "EM_CO", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_NOX", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_COUNVERD", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EM_NOUNVERD", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "OK", "char", 1, "W$BOOLCHECK", false, true, false));
            // FREI1 to FREI9 are varchar(255) columns with W$EINGABE. The same pattern continues
            // as FREI10 to FREI15 near the end of the list, after the B and Z blocks.
            table.Properties.Add(new RecordProperty(
                "FREI1", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI2", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI3", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI4", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI5", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI6", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI7", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI8", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI9", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ANLASS", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "KESSELDICHT", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "REGELUNG", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "HEIZFLAECHE", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ZUENDVORGANG", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "RAUCHGASKLAPPE", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "EXPLKLAPPE", "char", 1, "W$BOOLCHECK", false, true, false));
            // RUSSBELAG is a char(1) column like its neighbours, but it passes an empty fourth
            // argument where the others pass W$BOOLCHECK.
            table.Properties.Add(new RecordProperty(
                "RUSSBELAG", "char", 1, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "STROEMUNG", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "SCHIKANE", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "BELUEFTUNG", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ENTLUEFTUNG", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ROST", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "BRENNSTOFFOK", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "LRG", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "PROGRAMM", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ZUSATZEINR", "char", 1, "W$BOOLCHECK", false, true, false));
            // MESSGERAET1 to MESSGERAET3 are integer columns with W$REFID, as are PRUEFER,
            // LASTCHANGEID and PDFID.
            table.Properties.Add(new RecordProperty(
                "MESSGERAET1", "integer", 4, "W$REFID", false, true, false));
            table.Properties.Add(new RecordProperty(
                "MESSGERAET2", "integer", 4, "W$REFID", false, true, false));
            table.Properties.Add(new RecordProperty(
                "MESSGERAET3", "integer", 4, "W$REFID", false, true, false));
            table.Properties.Add(new RecordProperty(
                "VERLUST", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "VERLUSTMANUELL", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "VERBRAUCH", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "STRAHLUNG_JN", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "O2_BEZUG", "numeric", 4, "W$KOMMA", false, true, false));
            // RUSS1 to RUSS3 repeat the smallint/W$RUSSZAHL definition of EM_RUSSZAHL.
            table.Properties.Add(new RecordProperty(
                "RUSS1", "smallint", 2, "W$RUSSZAHL", false, true, false));
            table.Properties.Add(new RecordProperty(
                "RUSS2", "smallint", 2, "W$RUSSZAHL", false, true, false));
            table.Properties.Add(new RecordProperty(
                "RUSS3", "smallint", 2, "W$RUSSZAHL", false, true, false));
            // EINHEIT is the only column after DATUM whose second flag is false. It also passes an
            // empty fourth argument.
            table.Properties.Add(new RecordProperty(
                "EINHEIT", "smallint", 2, "", false, false, false));
            table.Properties.Add(new RecordProperty(
                "LASTCHANGEID", "integer", 4, "W$REFID", false, true, false));
            table.Properties.Add(new RecordProperty(
                "STRINGFELD", "blob sub_type 1", int.MaxValue, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FRIST", "timestamp", 8, "W$DATUM", false, true, false));
            // The TL_ columns mirror the EM_ columns by name. TL_ABGASTEMP through TL_DRUCK use
            // W$KOMMA, while TL_CO through TL_H2OTEMP pass an empty fourth argument. TL_VERLUST
            // and TL_H2OTEMP also differ from their counterparts VERLUST and EM_H2OTEMP, which use
            // W$KOMMA.
            table.Properties.Add(new RecordProperty(
                "TL_ABGASTEMP", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_HEIZRAUMTEMP", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_CO2", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_O2", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_DRUCK", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_CO", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_NOX", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_COUNVERD", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_NOUNVERD", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_VERLUST", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "TL_H2OTEMP", "numeric", 4, "", false, true, false));
            table.Properties.Add(new RecordProperty(
                "SICHERHEITOK", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "VERBINDUNGSSTKOK", "char", 1, "W$BOOLCHECK", false, true, false));
            table.Properties.Add(new RecordProperty(
                "ARCHIVID", "smallint", 2, "W$SHORTNUM_N", false, true, false));
            table.Properties.Add(new RecordProperty(
                "PDFID", "integer", 4, "W$REFID", false, true, false));
            // FS_ZUG is the only column in this file whose third flag is true. It is also the only
            // decimal column in EMISSION.
            table.Properties.Add(new RecordProperty(
                "FS_ZUG", "decimal", 4, "", false, true, true));
            // B01 to B15 are fifteen char(1) columns with W$CHAR, declared one by one so that each
            // becomes its own column.
            table.Properties.Add(new RecordProperty(
                "B01", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B02", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B03", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B04", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B05", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B06", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B07", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B08", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B09", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B10", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B11", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B12", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B13", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B14", "char", 1, "W$CHAR", false, true, false));
            table.Properties.Add(new RecordProperty(
                "B15", "char", 1, "W$CHAR", false, true, false));
            // Z01 to Z15 are fifteen numeric columns with W$KOMMA, matching the B01 to B15 block
            // in count.
            table.Properties.Add(new RecordProperty(
                "Z01", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z02", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z03", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z04", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z05", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z06", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z07", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z08", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z09", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z10", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z11", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z12", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z13", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z14", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "Z15", "numeric", 4, "W$KOMMA", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI10", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI11", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI12", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI13", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI14", "varchar", 255, "W$EINGABE", false, true, false));
            table.Properties.Add(new RecordProperty(
                "FREI15", "varchar", 255, "W$EINGABE", false, true, false));
            // HDBDATUM uses W$DATUM, like FRIST, whereas DATUM near the top uses W$DATUM_NOW.
            table.Properties.Add(new RecordProperty(
                "HDBDATUM", "timestamp", 8, "W$DATUM", false, true, false));
            table.Properties.Add(new RecordProperty(
                "HDBSTATUS", "char", 1, "W$HDBSTATUS", false, true, false));
            // HDBERRMESS is declared as a fixed-length char of 255, unlike the varchar(255) FREI
            // columns.
            table.Properties.Add(new RecordProperty(
                "HDBERRMESS", "char", 255, "W$ERRMESS", false, true, false));
            // The returned list holds the columns in the order of the Add calls above, from ID
            // first to HDBERRMESS last.
            return table;
        }
        /// <summary>
        ///     Gibt die Tabellendiskription der Tabelle ERSCHWERNIS für die angegebene Datenbankversion zurück.
        /// </summary>
        /// <param name="dbVersion">
        ///     Datenbankversion, für die die Tabellendefinition angepasst werden soll.
        /// </param>
        /// <returns>
        ///     Auf Datenbank angepasste Tabellenbeschreibung.
        /// </returns>
        public static TableDescription GetTableErschwernis(DbInfo dbVersion)
        {
            // ConvertTable is applied to the DsTable itself, and the converted result becomes the
            // SqlGenerator. The description's own name stays "Erschwernis".
            return new TableDescription("Erschwernis")
            {
                SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableErschwernis()),
                AutoGenerateChangeSql = true
            };
        }
        /// <summary>
        /// The SqlGenerator is the unconverted DsTable from GetDsTableErschwernis, with no
        /// adaptation to any DbInfo.
        /// </summary>
        public static TableDescription GetTableErschwernis()
        {
            return new TableDescription("Erschwernis")
            {
                SqlGenerator = GetDsTableErschwernis(),
                AutoGenerateChangeSql = true
            };
        }
        /// <summary>
        /// This overload passes a whole TableDescription into ConvertTable, not a DsTable. That
        /// description is the generator-based one from GetTableErschwernis(), not the hand-written
        /// SQL of GetTableErschwernisFix().
        /// </summary>
        public static TableDescription GetTableErschwernisFix(DbInfo dbVersion)
        {
            // The converted description is returned unchanged. Its name and settings come from
            // whatever ConvertTable produces from the "Erschwernis" description.
            TableDescription ret = TableFactoryLegacy.ConvertTable(dbVersion, GetTableErschwernis());
            return ret;
        }
        public static TableDescription GetTableErschwernisFix()
        {
            // The four statements name the same six columns in the same order as
            // GetDsTableErschwernis. The \r\n and tab runs are whitespace only, so they do not
            // change the SQL.
            TableDescription erschwernis = new TableDescription("Erschwernis")
            {
                SqlSelect = "SELECT KENNUNG, TEXT, BETRAG, ZUSCHLAG, LASTCHANGEID, ID\r\n" +
                            "\t\t\t\t\t\t\tFROM ERSCHWERNIS",
                SqlInsert = "INSERT INTO ERSCHWERNIS (\r\n" +
                            "\t\t\t\t\t\t\tKENNUNG, TEXT, BETRAG, ZUSCHLAG, LASTCHANGEID, ID)\r\n" +
                            "\t\t\t\t\t\t\tVALUES (\r\n" +
                            "\t\t\t\t\t\t\t@Kennung, @Text, @Betrag, @Zuschlag, @Lastchangeid, @Id)",
                SqlUpdate = "UPDATE ERSCHWERNIS SET\r\n" +
                            "\t\t\t\t\t\t\tKENNUNG=@Kennung, TEXT=@Text, BETRAG=@Betrag, ZUSCHLAG=@Zuschlag, LASTCHANGEID=@Lastchangeid, ID=@Id\r\n" +
                            "\t\t\t\t\t\t\tWHERE KENNUNG=@Kennung",
                SqlDelete = "DELETE FROM ERSCHWERNIS WHERE KENNUNG=@Kennung",
                AutoGenerateChangeSql = true
            };
            // The parameters are added in the same order as the columns in the SQL. @Kennung gets
            // size 2, matching the varchar(2) KENNUNG column.
            erschwernis.Parameters.Add(new SqlParameterData("@Kennung", DbType.String, 2));
            // Size 40 matches the varchar(40) TEXT column.
            erschwernis.Parameters.Add(new SqlParameterData("@Text", DbType.String, 40));
            // BETRAG is declared as decimal with size 8 but is passed as a Double. @Zuschlag on
            // the next line is passed as a Single for the numeric(4) ZUSCHLAG column.
            erschwernis.Parameters.Add(new SqlParameterData("@Betrag", DbType.Double));
            erschwernis.Parameters.Add(new SqlParameterData("@Zuschlag", DbType.Single));
            // @Lastchangeid and @Id are 32-bit integers, matching the integer columns of size 4.
            erschwernis.Parameters.Add(new SqlParameterData("@Lastchangeid", DbType.Int32));
            // The UPDATE uses @Kennung both in SET and in WHERE. It finds the row by KENNUNG and
            // writes the same value back, so this statement cannot change a row's KENNUNG. The
            // DELETE also finds its row by KENNUNG alone.
            erschwernis.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            // ParameterCreated is set only after all six parameters are in the list.
            erschwernis.ParameterCreated = true;
            // Unlike the other Erschwernis factories, this result has no SqlGenerator. It carries
            // explicit SqlSelect, SqlInsert, SqlUpdate and SqlDelete texts.
            return erschwernis;
        }
        /// <summary>
        ///     Gibt die Tabellendiskription der Tabelle ERSCHWERNIS zurück.
        /// </summary>
        /// <returns>
        ///     Instanz
        /// </returns>
        public static DsTable GetDsTableErschwernis()
        {
            // The column list is built fresh on each call. It is used directly by
            // GetTableErschwernis() and, after conversion, by GetTableErschwernis(DbInfo).
            DsTable table = new DsTable("ERSCHWERNIS");
            // KENNUNG is the only ERSCHWERNIS column with the first flag true and the second
            // false. It is also the column the hand-written UPDATE and DELETE use to find a row.
            table.Properties.Add(new RecordProperty(
                "KENNUNG", "varchar", 2, "", true, false, false));
            table.Properties.Add(new RecordProperty(
                "TEXT", "varchar", 40, "W$TEXT40", false, true, false));
            // BETRAG is declared as decimal of size 8, while ZUSCHLAG is numeric of size 4. Both
            // have the second flag false and an empty fourth argument.
            table.Properties.Add(new RecordProperty(
                "BETRAG", "decimal", 8, "", false, false, false));
            table.Properties.Add(new RecordProperty(
                "ZUSCHLAG", "numeric", 4, "", false, false, false));
            table.Properties.Add(new RecordProperty(
                "LASTCHANGEID", "integer", 4, "W$REFID", false, true, false));
            // Here ID has its first flag false and uses W$INTEGER. In EMISSION, by contrast, ID
            // carries the first flag and uses W$ID.
            table.Properties.Add(new RecordProperty(
                "ID", "integer", 4, "W$INTEGER", false, false, false));
            return table;
        }
        /// <summary>
        ///     Gibt die Tabellendiskription der Tabelle FEUERSTAETTE für die angegebene Datenbankversion zurück.
        /// </summary>
        /// <param name="dbVersion">
        ///     Datenbankversion, für die die Tabellendefinition angepasst werden soll.
        /// </param>
        /// <returns>
        ///     Auf Datenbank angepasste Tabellenbeschreibung.
        /// </returns>
        public static TableDescription GetTableFeuerstaette(DbInfo dbVersion)
        {
            // Same pattern as GetTableErschwernis(DbInfo): the DsTable from GetDsTableFeuerstaette
            // is converted for dbVersion and set as SqlGenerator.
            return new TableDescription("Feuerstaette")
            {
                SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableFeuerstaette()),
                AutoGenerateChangeSql = true
            };
        }
        /// <summary>
        /// Returns the unconverted GetDsTableFeuerstaette result as SqlGenerator, with
        /// AutoGenerateChangeSql enabled.
        /// </summary>
        public static TableDescription GetTableFeuerstaette()
        {
            return new TableDescription("Feuerstaette")
            {
                SqlGenerator = GetDsTableFeuerstaette(),
                AutoGenerateChangeSql = true
            };
        }
        /// <summary>
        /// Like GetTableErschwernisFix(DbInfo), this overload converts the generator-based
        /// description from GetTableFeuerstaette() as a whole TableDescription.
        /// </summary>
        public static TableDescription GetTableFeuerstaetteFix(DbInfo dbVersion)
        {
            TableDescription ret = TableFactoryLegacy.ConvertTable(dbVersion, GetTableFeuerstaette());
            return ret;
        }
    }

}
