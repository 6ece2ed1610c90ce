/*
 * Builds the database description the program uses to read and write rows of the RAUCHFANG table.
 * A single static method creates a TableDescription named "Rauchfang" and attaches hand-written
 * select, insert, update and delete statements. It then registers one typed parameter for each
 * placeholder and marks the parameter list as created. Rows are identified by the pair OBJEKT and
 * BEZEICHNUNG, which both the update and the delete use as their filter. The method keeps no state
 * between calls and builds a new description each time, so a caller changing one result does not
 * affect the next call.
 */
using System;
using System.Linq;
using System.Data;
using MeldaVex;

namespace ValreVio
    {
    public partial class TableFactory
        {


        /// <summary>
        /// Returns the description for the RAUCHFANG table in two steps. The object initializer
        /// first sets the four SQL texts. Then the parameters are appended, and only after that is
        /// ParameterCreated set. Each placeholder in the insert and update texts has a matching
        /// entry in t.Parameters with the same name. Adding a column therefore means editing the
        /// select, insert and update texts and appending a parameter below.
        /// </summary>
        public static MeldaVex.DBConnection.TableDescription GetTableRauchfangFix()
            {

            // The select has no WHERE clause, so it returns every row of the table. The insert and
            // update write the same columns as the select except SORTFANG, which is only read. The
            // update sets OBJEKT and BEZEICHNUNG from the same @Objekt and @Bezeichnung values its
            // WHERE clause matches. It therefore rewrites those two columns with their existing
            // values and never moves a row to a new key. With these statements, changing a key
            // takes a delete followed by an insert.
            MeldaVex.DBConnection.TableDescription t = new MeldaVex.DBConnection.TableDescription("Rauchfang")
                {
                SqlSelect =
                    @"SELECT OBJEKT, BEZEICHNUNG, ID, TYPBEZEICHNUNG, DURCHMESSER1, DURCHMESSER2, FANGHOEHE, FANGART, WAERMESCHUTZ, BEFEUERUNG, KEHRTUER, PUTZTUER, ZUGANG, NOTIZ, LAGE, FANGART_DRUCK, NEBENLUFT, EXPLOSION, BAUSTOFF, KONDENSATABLAUF, KOPFAUSBILDUNG, KLAPPEIMFANG, LAGEPUTZTUER, LAGEKEHRTUER, KEHRUNGVON, ANSCHLUSS, ANZAHL, WIRKFANGHOEHE, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, GRUPPE, FANGSYSTEM, SORTFANG, CEZEICHENVORH, CEZEICHEN, ANRGESCHOSSE, UAZEICHENVORH, UAZEICHEN, LASTCHANGEID, STRINGFELD, FTYP, LAENGE, HOEHEKALT, HOEHEDACH, RINGSPALT, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, BEZ1, BEZ2, BEZ3, BAUJAHR, FABRIKAT, FANGTYPE, TEMPERATURKLASSE, RUSSBRANDKLASSE, KONDENSATKLASSE, CHKRUSSBRAND, CHKFEUCHTE, CHKLUFT, CHKRUECKSTROM, CHKPRUEFOEFFNUNG, KESAHERSTELLERID, KESATYPID, HERSTELLERID, PARTEIID, STOCKWERKID, RAUCHFANGGRUPPEID, AUSSEN, PROJEKTGUID, GUID, LECKRATESOLL, LECKRATEIST
							FROM RAUCHFANG",
                SqlInsert =
                    @"INSERT INTO RAUCHFANG (
							OBJEKT, BEZEICHNUNG, ID, TYPBEZEICHNUNG, DURCHMESSER1, DURCHMESSER2, FANGHOEHE, FANGART, WAERMESCHUTZ, BEFEUERUNG, KEHRTUER, PUTZTUER, ZUGANG, NOTIZ, LAGE, FANGART_DRUCK, NEBENLUFT, EXPLOSION, BAUSTOFF, KONDENSATABLAUF, KOPFAUSBILDUNG, KLAPPEIMFANG, LAGEPUTZTUER, LAGEKEHRTUER, KEHRUNGVON, ANSCHLUSS, ANZAHL, WIRKFANGHOEHE, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, GRUPPE, FANGSYSTEM, CEZEICHENVORH, CEZEICHEN, ANRGESCHOSSE, UAZEICHENVORH, UAZEICHEN, LASTCHANGEID, STRINGFELD, FTYP, LAENGE, HOEHEKALT, HOEHEDACH, RINGSPALT, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, BEZ1, BEZ2, BEZ3, BAUJAHR, FABRIKAT, FANGTYPE, TEMPERATURKLASSE, RUSSBRANDKLASSE, KONDENSATKLASSE, CHKRUSSBRAND, CHKFEUCHTE, CHKLUFT, CHKRUECKSTROM, CHKPRUEFOEFFNUNG, KESAHERSTELLERID, KESATYPID, HERSTELLERID, PARTEIID, STOCKWERKID, RAUCHFANGGRUPPEID, AUSSEN, PROJEKTGUID, GUID, LECKRATESOLL, LECKRATEIST)
							VALUES (
							@Objekt, @Bezeichnung, @Id, @Typbezeichnung, @Durchmesser1, @Durchmesser2, @Fanghoehe, @Fangart, @Waermeschutz, @Befeuerung, @Kehrtuer, @Putztuer, @Zugang, @Notiz, @Lage, @Fangart_druck, @Nebenluft, @Explosion, @Baustoff, @Kondensatablauf, @Kopfausbildung, @Klappeimfang, @Lageputztuer, @Lagekehrtuer, @Kehrungvon, @Anschluss, @Anzahl, @Wirkfanghoehe, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Frei6, @Frei7, @Frei8, @Frei9, @Gruppe, @Fangsystem, @Cezeichenvorh, @Cezeichen, @Anrgeschosse, @Uazeichenvorh, @Uazeichen, @Lastchangeid, @Stringfeld, @Ftyp, @Laenge, @Hoehekalt, @Hoehedach, @Ringspalt, @B01, @B02, @B03, @B04, @B05, @B06, @B07, @B08, @B09, @B10, @B11, @B12, @B13, @B14, @B15, @Z01, @Z02, @Z03, @Z04, @Z05, @Z06, @Z07, @Z08, @Z09, @Z10, @Z11, @Z12, @Z13, @Z14, @Z15, @Frei10, @Frei11, @Frei12, @Frei13, @Frei14, @Frei15, @Bez1, @Bez2, @Bez3, @Baujahr, @Fabrikat, @Fangtype, @Temperaturklasse, @Russbrandklasse, @Kondensatklasse, @Chkrussbrand, @Chkfeuchte, @Chkluft, @Chkrueckstrom, @Chkpruefoeffnung, @Kesaherstellerid, @Kesatypid, @Herstellerid, @Parteiid, @Stockwerkid, @Rauchfanggruppeid, @Aussen, @Projektguid, @Guid, @Leckratesoll, @Leckrateist)",
                SqlUpdate =
                    @"UPDATE RAUCHFANG SET
							OBJEKT=@Objekt, BEZEICHNUNG=@Bezeichnung, ID=@Id, TYPBEZEICHNUNG=@Typbezeichnung, DURCHMESSER1=@Durchmesser1, DURCHMESSER2=@Durchmesser2, FANGHOEHE=@Fanghoehe, FANGART=@Fangart, WAERMESCHUTZ=@Waermeschutz, BEFEUERUNG=@Befeuerung, KEHRTUER=@Kehrtuer, PUTZTUER=@Putztuer, ZUGANG=@Zugang, NOTIZ=@Notiz, LAGE=@Lage, FANGART_DRUCK=@Fangart_druck, NEBENLUFT=@Nebenluft, EXPLOSION=@Explosion, BAUSTOFF=@Baustoff, KONDENSATABLAUF=@Kondensatablauf, KOPFAUSBILDUNG=@Kopfausbildung, KLAPPEIMFANG=@Klappeimfang, LAGEPUTZTUER=@Lageputztuer, LAGEKEHRTUER=@Lagekehrtuer, KEHRUNGVON=@Kehrungvon, ANSCHLUSS=@Anschluss, ANZAHL=@Anzahl, WIRKFANGHOEHE=@Wirkfanghoehe, FREI1=@Frei1, FREI2=@Frei2, FREI3=@Frei3, FREI4=@Frei4, FREI5=@Frei5, FREI6=@Frei6, FREI7=@Frei7, FREI8=@Frei8, FREI9=@Frei9, GRUPPE=@Gruppe, FANGSYSTEM=@Fangsystem, CEZEICHENVORH=@Cezeichenvorh, CEZEICHEN=@Cezeichen, ANRGESCHOSSE=@Anrgeschosse, UAZEICHENVORH=@Uazeichenvorh, UAZEICHEN=@Uazeichen, LASTCHANGEID=@Lastchangeid, STRINGFELD=@Stringfeld, FTYP=@Ftyp, LAENGE=@Laenge, HOEHEKALT=@Hoehekalt, HOEHEDACH=@Hoehedach, RINGSPALT=@Ringspalt, B01=@B01, B02=@B02, B03=@B03, B04=@B04, B05=@B05, B06=@B06, B07=@B07, B08=@B08, B09=@B09, B10=@B10, B11=@B11, B12=@B12, B13=@B13, B14=@B14, B15=@B15, Z01=@Z01, Z02=@Z02, Z03=@Z03, Z04=@Z04, Z05=@Z05, Z06=@Z06, Z07=@Z07, Z08=@Z08, Z09=@Z09, Z10=@Z10, Z11=@Z11, Z12=@Z12, Z13=@Z13, Z14=@Z14, Z15=@Z15, FREI10=@Frei10, FREI11=@Frei11, FREI12=@Frei12, FREI13=@Frei13, FREI14=@Frei14, FREI15=@Frei15, BEZ1=@Bez1, BEZ2=@Bez2, BEZ3=@Bez3, BAUJAHR=@Baujahr, FABRIKAT=@Fabrikat, FANGTYPE=@Fangtype, TEMPERATURKLASSE=@Temperaturklasse, RUSSBRANDKLASSE=@Russbrandklasse, KONDENSATKLASSE=@Kondensatklasse, CHKRUSSBRAND=@Chkrussbrand, CHKFEUCHTE=@Chkfeuchte, CHKLUFT=@Chkluft, CHKRUECKSTROM=@Chkrueckstrom, CHKPRUEFOEFFNUNG=@Chkpruefoeffnung, KESAHERSTELLERID=@Kesaherstellerid, KESATYPID=@Kesatypid, HERSTELLERID=@Herstellerid, PARTEIID=@Parteiid, STOCKWERKID=@Stockwerkid, RAUCHFANGGRUPPEID=@Rauchfanggruppeid, AUSSEN=@Aussen, PROJEKTGUID=@Projektguid, GUID=@Guid, LECKRATESOLL=@Leckratesoll, LECKRATEIST=@Leckrateist
							WHERE OBJEKT=@Objekt AND BEZEICHNUNG=@Bezeichnung",
                SqlDelete = @"DELETE FROM RAUCHFANG WHERE OBJEKT=@Objekt AND BEZEICHNUNG=@Bezeichnung",
                AutoGenerateChangeSql = true
                ,
                };

            // @Objekt and @Bezeichnung form the row key used by the update and delete filters, and
            // both are declared as strings of size 10. Example: a row with OBJEKT 'A1' and
            // BEZEICHNUNG 'F1' is updated or deleted only when both parameters carry those values.
            // A row with OBJEKT 'A1' and any other BEZEICHNUNG stays untouched.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Objekt", DbType.String, 10));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Bezeichnung", DbType.String, 10));
            // @Id is an ordinary Int32 value here. Insert and update write it like any other
            // column, and it takes no part in identifying the row.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Id", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Typbezeichnung", DbType.String, 255));
            // Diameters, heights and lengths use DbType.Single, a 32-bit float with about seven
            // significant digits. A value such as 0.18 is therefore held as the nearest float
            // rather than exactly.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Durchmesser1", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Durchmesser2", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Fanghoehe", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Fangart", DbType.String, 10));
            // Int16 parameters hold values from -32768 to 32767, so any number written through
            // them must stay in that range.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Waermeschutz", DbType.Int16));
            // Strings declared with size 1 carry a single character per column. The same size is
            // used for every one-letter field in this list, including the B01 to B15 group and the
            // Chk entries.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Befeuerung", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kehrtuer", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Putztuer", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Zugang", DbType.String, 1));
            // @Notiz is declared without a size, unlike the neighbouring strings, so this
            // description gives it no length limit. @Stringfeld below is declared the same way.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Notiz", DbType.String));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Lage", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Fangart_druck", DbType.String, 10));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Nebenluft", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Explosion", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Baustoff", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kondensatablauf", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kopfausbildung", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Klappeimfang", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Lageputztuer", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Lagekehrtuer", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kehrungvon", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Anschluss", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Anzahl", DbType.Int16));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Wirkfanghoehe", DbType.Single));
            // Frei1 to Frei9 here and Frei10 to Frei15 further down are all strings of size 255.
            // They are registered in two groups because they sit apart in the column lists of the
            // statements.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei1", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei2", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei3", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei4", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei5", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei6", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei7", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei8", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei9", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Gruppe", DbType.Int16));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Fangsystem", DbType.String, 255));
            // @Sortfang is registered with size 0, although neither the insert nor the update text
            // contains a @Sortfang placeholder. Its column SORTFANG appears only in the select, so
            // values read from it are never written back through these statements.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Sortfang", DbType.String, 0));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Cezeichenvorh", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Cezeichen", DbType.String, 40));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Anrgeschosse", DbType.String, 12));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Uazeichenvorh", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Uazeichen", DbType.String, 40));
            // @Lastchangeid is written like any other Int32 value. Nothing in these statements
            // fills or increments it, so whatever value the caller binds is stored as given.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Lastchangeid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Stringfeld", DbType.String));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Ftyp", DbType.Int16));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Laenge", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Hoehekalt", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Hoehedach", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Ringspalt", DbType.Single));
            // B01 to B15 are fifteen one-character strings, and Z01 to Z15 below are fifteen
            // Single values. Each numbered suffix matches the B or Z column of the same number in
            // the statements.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B01", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B02", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B03", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B04", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B05", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B06", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B07", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B08", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B09", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B10", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B11", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B12", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B13", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B14", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@B15", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z01", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z02", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z03", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z04", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z05", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z06", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z07", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z08", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z09", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z10", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z11", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z12", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z13", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z14", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Z15", DbType.Single));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei10", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei11", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei12", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei13", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei14", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Frei15", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Bez1", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Bez2", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Bez3", DbType.String, 255));
            // @Baujahr is an Int16, whose upper limit of 32767 leaves ample room for a four-digit
            // year such as 1985.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Baujahr", DbType.Int16));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Fabrikat", DbType.String, 255));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Fangtype", DbType.String, 255));
            // @Temperaturklasse allows 10 characters, while the two class fields that follow and
            // the Chk flags allow only one.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Temperaturklasse", DbType.String, 10));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Russbrandklasse", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kondensatklasse", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Chkrussbrand", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Chkfeuchte", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Chkluft", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Chkrueckstrom", DbType.String, 1));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Chkpruefoeffnung", DbType.String, 1));
            // The parameters ending in id from here on are Int32 values. They are plain columns in
            // these statements, and no join or lookup in this description checks them against
            // other tables.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kesaherstellerid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Kesatypid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Herstellerid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Parteiid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Stockwerkid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Rauchfanggruppeid", DbType.Int32));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Aussen", DbType.String, 1));
            // @Projektguid and @Guid are stored as text of size 38. That size fits a GUID written
            // as 32 hex digits with four hyphens and surrounding braces, the form produced by
            // Guid.ToString("B").
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Projektguid", DbType.String, 38));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Guid", DbType.String, 38));
            // @Leckratesoll and @Leckrateist are the only DbType.Double entries. They give about
            // 15 significant digits, against roughly seven for the Single columns above.
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Leckratesoll", DbType.Double));
            t.Parameters.Add(new MeldaVex.DBConnection.SqlParameterData("@Leckrateist", DbType.Double));

            // ParameterCreated is set only after the last parameter has been appended. This method
            // therefore never returns a description flagged true while its parameter list is still
            // partly filled.
            t.ParameterCreated = true;

            // The caller receives the description with its SQL texts and parameter list in place.
            // Binding values and running the statements happen outside this method.
            return t;
            }

        }
    }
