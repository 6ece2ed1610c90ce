/*
 * Builds the description of the FEUERSTAETTE table that the data layer uses to read and write its
 * rows. A single static method creates a TableDescription and sets its SELECT, INSERT, UPDATE and
 * DELETE statements. It then registers a typed parameter for each placeholder, giving the database
 * type and, for most strings, a length. The statements only ever refer to values through named
 * placeholders such as @Objekt. UPDATE and DELETE both find rows by the pair OBJEKT and
 * BEZEICHNUNG, and ParameterCreated is set only as the last step before the description is
 * returned.
 */
using System;
using System.Linq;

using System.Data;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public partial class TableFactory
    {
        #region Feuerstätte_fix
        /// <summary>
        /// Static factory with no inputs; everything it returns is written out in this method, so
        /// changing the table layout means editing the SQL text and the parameter list together. A
        /// new column has to go into the SELECT list, into the INSERT column list and at the same
        /// position in its VALUES list, into the UPDATE SET list, and into a parameter with a
        /// matching name, type and length. The INSERT position matters because SQL pairs INSERT
        /// columns with VALUES entries by position, not by name.
        /// </summary>
        public static TableDescription GetTableFeuerstaetteFix()
        {
            // The object initializer sets the four statements at construction time, before any
            // parameter has been added. The \r\n and tab sequences inside the strings only lay out
            // the SQL text and do not change what the database runs. In UPDATE, OBJEKT and
            // BEZEICHNUNG get their values from the same @Objekt and @Bezeichnung placeholders
            // that the WHERE clause compares against. An update therefore writes those two columns
            // back with the values they already have, and it cannot give a row a different key.
            // DELETE matches rows on the same two columns.
            TableDescription tableDescription = new TableDescription("Feuerstaette")
            {
                SqlSelect = "SELECT OBJEKT, BEZEICHNUNG, ID, INSTALLATIONSFIRMA, TYPBEZEICHNUNG, RAUCHFANG, PARTEIID, BETRIEB, NOTIZ, W_BAUJAHR, RUECKBRANDSICH, WASSERGEHALT, LUFTQUERSCHNITT, GERAETETYP, V_BAUJAHR, V_DURCHSATZ, T_NUMMER, T_BAUJAHR, T_GEFAESSE, T_VOLUMEN, T_TEMPWAECHTER, T_TAGESBEHAELTER, VB_INNENLICHTE, VB_ROHRGESAMT, VB_ANSCHLUSSHOEHE, VB_BOGEN, T_BEHAELTERART, T_LAGERUNG, RAUCHGASUEBERW, W_LAGE, BESCHICKUNG, LUFTZUFUHR, WARMWASSER, HEIZUNG, VB_WAERMEDAEMMUNG, VB_PRUEFOEFFNUNG, VB_WAERMEERF, VB_PRUEFERF, ABSPERR, V_TYPE, W_TYPE, W_BAUART, NENNLEISTUNG_MIN, NENNLEISTUNG_MAX, NENNBELASTUNG_MIN, NENNBELASTUNG_MAX, DIMENSIONIERUNG, AUFSTELLUNG, LASTAUSGLEICH, V_DUESENGROESSE, V_DUESENWINKEL, WAERMEDAEMMUNG, WAERMESANIERT, REGELUNG_AUTO, KONDENSATABLAUF, REGELUNG_MAN, TEMPERATURGEFUEHRT, SOMMERWASSER, PRUEFBAR, PRUEFPFLICHT, BESCHICKUNGSART, ABZUG, LUFTVERBUND, VB_EINBAUTEN, RAUMGROESSE, LETZTEPRUEFUNG, NAECHSTEPRUEFUNG, BRENNSTOFF, KESSELART, BRENNERART, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, ANLAGENNUMMER, PRUEFINTERVALL, DUESENFABR, EIGENPRUEFUNG, STRAHLUNG, V_DUESE, VB_ABGASSTUTZEN, VB_BAUART, VB_TYPE, VB_BAUSTOFF, BASISDATUM, KOORDINATEN1, KOORDINATEN2, KOORDINATEN3, MESSUNGPERIODISCH, TERMINID, KESSELHERSTELLER, BRENNERHERSTELLER, VBFIXVERLEGT, SORTFEUER, ALTANLAGE, LASTCHANGEID, STRINGFELD, OLDID, BRENNSTOFFART, BRENNSTOFFTYP, BRENNERTYP, CEZEICHEN, HERSTELLERNR, BRENNWERT, AGGREGATSZUSTAND, PRUEFERNAME, FAV, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, FREI16, FREI17, FREI18, FREI19, FREI20, BEZ1, BEZ2, BEZ3, AENDERUNGID, RRDURCHMESSER, RRLAENGE, VBFEUCHTEEMPF, VBDRUCKKLASSE, T_BAUSTOFF, AW_BEZEICHNUNG, AW_BAUSTOFF, AW_GROESSE, LT_BEZEICHNUNG, LT_BAUSTOFF, FD_BEZEICHNUNG, FD_FABRIKAT, ANLAGENSTATUS, ANLNR, HDBDATUM, HDBSTATUS, HDBERRMESS, VB_ROHRLAENGEWAAGRECHT, VERBRENNUNGSLUFT, KESAHERSTELLERID, KESATYPID, STOCKWERK, HDBBETRIEB, GWZ1, GWZ2, GWZ3, OBJEKTKZ, EIGENTUEMERID, AGWRLFDNR, AGWRTUER, AGWRTOP, AGWRSTOCK, AGWRLAGE, AGWRNUTZUNGSART, AGWRNUTZFLAECHE, STOCKWERKID, GUID, VBGUID\r\n" +
                    "\t\t\t\t\t\t\tFROM FEUERSTAETTE",
                SqlInsert = "INSERT INTO FEUERSTAETTE (\r\n" +
                    "\t\t\t\t\t\t\tOBJEKT, BEZEICHNUNG, ID, INSTALLATIONSFIRMA, TYPBEZEICHNUNG, RAUCHFANG, PARTEIID, BETRIEB, NOTIZ, W_BAUJAHR, RUECKBRANDSICH, WASSERGEHALT, LUFTQUERSCHNITT, GERAETETYP, V_BAUJAHR, V_DURCHSATZ, T_NUMMER, T_BAUJAHR, T_GEFAESSE, T_VOLUMEN, T_TEMPWAECHTER, T_TAGESBEHAELTER, VB_INNENLICHTE, VB_ROHRGESAMT, VB_ANSCHLUSSHOEHE, VB_BOGEN, T_BEHAELTERART, T_LAGERUNG, RAUCHGASUEBERW, W_LAGE, BESCHICKUNG, LUFTZUFUHR, WARMWASSER, HEIZUNG, VB_WAERMEDAEMMUNG, VB_PRUEFOEFFNUNG, VB_WAERMEERF, VB_PRUEFERF, ABSPERR, V_TYPE, W_TYPE, W_BAUART, NENNLEISTUNG_MIN, NENNLEISTUNG_MAX, NENNBELASTUNG_MIN, NENNBELASTUNG_MAX, DIMENSIONIERUNG, AUFSTELLUNG, LASTAUSGLEICH, V_DUESENGROESSE, V_DUESENWINKEL, WAERMEDAEMMUNG, WAERMESANIERT, REGELUNG_AUTO, KONDENSATABLAUF, REGELUNG_MAN, TEMPERATURGEFUEHRT, SOMMERWASSER, PRUEFBAR, PRUEFPFLICHT, BESCHICKUNGSART, ABZUG, LUFTVERBUND, VB_EINBAUTEN, RAUMGROESSE, LETZTEPRUEFUNG, NAECHSTEPRUEFUNG, BRENNSTOFF, KESSELART, BRENNERART, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, ANLAGENNUMMER, PRUEFINTERVALL, DUESENFABR, EIGENPRUEFUNG, STRAHLUNG, V_DUESE, VB_ABGASSTUTZEN, VB_BAUART, VB_TYPE, VB_BAUSTOFF, BASISDATUM, KOORDINATEN1, KOORDINATEN2, KOORDINATEN3, MESSUNGPERIODISCH, TERMINID, KESSELHERSTELLER, BRENNERHERSTELLER, VBFIXVERLEGT, ALTANLAGE, LASTCHANGEID, STRINGFELD, OLDID, BRENNSTOFFART, BRENNSTOFFTYP, BRENNERTYP, CEZEICHEN, HERSTELLERNR, PRUEFERNAME, FAV, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, FREI16, FREI17, FREI18, FREI19, FREI20, BEZ1, BEZ2, BEZ3, AENDERUNGID, RRDURCHMESSER, RRLAENGE, VBFEUCHTEEMPF, VBDRUCKKLASSE, T_BAUSTOFF, AW_BEZEICHNUNG, AW_BAUSTOFF, AW_GROESSE, LT_BEZEICHNUNG, LT_BAUSTOFF, FD_BEZEICHNUNG, FD_FABRIKAT, ANLAGENSTATUS, ANLNR, HDBDATUM, HDBSTATUS, HDBERRMESS, VB_ROHRLAENGEWAAGRECHT, VERBRENNUNGSLUFT, KESAHERSTELLERID, KESATYPID, STOCKWERK, HDBBETRIEB, GWZ1, GWZ2, GWZ3, OBJEKTKZ, EIGENTUEMERID, AGWRLFDNR, AGWRTUER, AGWRTOP, AGWRSTOCK, AGWRLAGE, AGWRNUTZUNGSART, AGWRNUTZFLAECHE, STOCKWERKID, GUID, VBGUID)\r\n" +
                    "\t\t\t\t\t\t\tVALUES (\r\n" +
                    "\t\t\t\t\t\t\t@Objekt, @Bezeichnung, @Id, @Installationsfirma, @Typbezeichnung, @Rauchfang, @Parteiid, @Betrieb, @Notiz, @W_baujahr, @Rueckbrandsich, @Wassergehalt, @Luftquerschnitt, @Geraetetyp, @V_baujahr, @V_durchsatz, @T_nummer, @T_baujahr, @T_gefaesse, @T_volumen, @T_tempwaechter, @T_tagesbehaelter, @Vb_innenlichte, @Vb_rohrgesamt, @Vb_anschlusshoehe, @Vb_bogen, @T_behaelterart, @T_lagerung, @Rauchgasueberw, @W_lage, @Beschickung, @Luftzufuhr, @Warmwasser, @Heizung, @Vb_waermedaemmung, @Vb_pruefoeffnung, @Vb_waermeerf, @Vb_prueferf, @Absperr, @V_type, @W_type, @W_bauart, @Nennleistung_min, @Nennleistung_max, @Nennbelastung_min, @Nennbelastung_max, @Dimensionierung, @Aufstellung, @Lastausgleich, @V_duesengroesse, @V_duesenwinkel, @Waermedaemmung, @Waermesaniert, @Regelung_auto, @Kondensatablauf, @Regelung_man, @Temperaturgefuehrt, @Sommerwasser, @Pruefbar, @Pruefpflicht, @Beschickungsart, @Abzug, @Luftverbund, @Vb_einbauten, @Raumgroesse, @Letztepruefung, @Naechstepruefung, @Brennstoff, @Kesselart, @Brennerart, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Frei6, @Frei7, @Frei8, @Frei9, @Anlagennummer, @Pruefintervall, @Duesenfabr, @Eigenpruefung, @Strahlung, @V_duese, @Vb_abgasstutzen, @Vb_bauart, @Vb_type, @Vb_baustoff, @Basisdatum, @Koordinaten1, @Koordinaten2, @Koordinaten3, @Messungperiodisch, @Terminid, @Kesselhersteller, @Brennerhersteller, @Vbfixverlegt, @Altanlage, @Lastchangeid, @Stringfeld, @Oldid, @Brennstoffart, @Brennstofftyp, @Brennertyp, @Cezeichen, @Herstellernr, @Pruefername, @Fav, @B01, @B02, @B03, @B04, @B05, @B06, @B07, @B08, @B09, @B10, @B11, @B12, @B13, @B14, @B15, @Z01, @Z02, @Z03, @Z04, @Z05, @Z06, @Z07, @Z08, @Z09, @Z10, @Z11, @Z12, @Z13, @Z14, @Z15, @Frei10, @Frei11, @Frei12, @Frei13, @Frei14, @Frei15, @Frei16, @Frei17, @Frei18, @Frei19, @Frei20, @Bez1, @Bez2, @Bez3, @Aenderungid, @Rrdurchmesser, @Rrlaenge, @Vbfeuchteempf, @Vbdruckklasse, @T_baustoff, @Aw_bezeichnung, @Aw_baustoff, @Aw_groesse, @Lt_bezeichnung, @Lt_baustoff, @Fd_bezeichnung, @Fd_fabrikat, @Anlagenstatus, @Anlnr, @Hdbdatum, @Hdbstatus, @Hdberrmess, @Vb_rohrlaengewaagrecht, @Verbrennungsluft, @Kesaherstellerid, @Kesatypid, @Stockwerk, @Hdbbetrieb, @Gwz1, @Gwz2, @Gwz3, @Objektkz, @Eigentuemerid, @Agwrlfdnr, @Agwrtuer, @Agwrtop, @Agwrstock, @Agwrlage, @Agwrnutzungsart, @Agwrnutzflaeche, @Stockwerkid, @Guid, @Vbguid)",
                SqlUpdate = "UPDATE FEUERSTAETTE SET\r\n" +
                    "\t\t\t\t\t\t\tOBJEKT=@Objekt, BEZEICHNUNG=@Bezeichnung, ID=@Id, INSTALLATIONSFIRMA=@Installationsfirma, TYPBEZEICHNUNG=@Typbezeichnung, RAUCHFANG=@Rauchfang, PARTEIID=@Parteiid, BETRIEB=@Betrieb, NOTIZ=@Notiz, W_BAUJAHR=@W_baujahr, RUECKBRANDSICH=@Rueckbrandsich, WASSERGEHALT=@Wassergehalt, LUFTQUERSCHNITT=@Luftquerschnitt, GERAETETYP=@Geraetetyp, V_BAUJAHR=@V_baujahr, V_DURCHSATZ=@V_durchsatz, T_NUMMER=@T_nummer, T_BAUJAHR=@T_baujahr, T_GEFAESSE=@T_gefaesse, T_VOLUMEN=@T_volumen, T_TEMPWAECHTER=@T_tempwaechter, T_TAGESBEHAELTER=@T_tagesbehaelter, VB_INNENLICHTE=@Vb_innenlichte, VB_ROHRGESAMT=@Vb_rohrgesamt, VB_ANSCHLUSSHOEHE=@Vb_anschlusshoehe, VB_BOGEN=@Vb_bogen, T_BEHAELTERART=@T_behaelterart, T_LAGERUNG=@T_lagerung, RAUCHGASUEBERW=@Rauchgasueberw, W_LAGE=@W_lage, BESCHICKUNG=@Beschickung, LUFTZUFUHR=@Luftzufuhr, WARMWASSER=@Warmwasser, HEIZUNG=@Heizung, VB_WAERMEDAEMMUNG=@Vb_waermedaemmung, VB_PRUEFOEFFNUNG=@Vb_pruefoeffnung, VB_WAERMEERF=@Vb_waermeerf, VB_PRUEFERF=@Vb_prueferf, ABSPERR=@Absperr, V_TYPE=@V_type, W_TYPE=@W_type, W_BAUART=@W_bauart, NENNLEISTUNG_MIN=@Nennleistung_min, NENNLEISTUNG_MAX=@Nennleistung_max, NENNBELASTUNG_MIN=@Nennbelastung_min, NENNBELASTUNG_MAX=@Nennbelastung_max, DIMENSIONIERUNG=@Dimensionierung, AUFSTELLUNG=@Aufstellung, LASTAUSGLEICH=@Lastausgleich, V_DUESENGROESSE=@V_duesengroesse, V_DUESENWINKEL=@V_duesenwinkel, WAERMEDAEMMUNG=@Waermedaemmung, WAERMESANIERT=@Waermesaniert, REGELUNG_AUTO=@Regelung_auto, KONDENSATABLAUF=@Kondensatablauf, REGELUNG_MAN=@Regelung_man, TEMPERATURGEFUEHRT=@Temperaturgefuehrt, SOMMERWASSER=@Sommerwasser, PRUEFBAR=@Pruefbar, PRUEFPFLICHT=@Pruefpflicht, BESCHICKUNGSART=@Beschickungsart, ABZUG=@Abzug, LUFTVERBUND=@Luftverbund, VB_EINBAUTEN=@Vb_einbauten, RAUMGROESSE=@Raumgroesse, LETZTEPRUEFUNG=@Letztepruefung, NAECHSTEPRUEFUNG=@Naechstepruefung, BRENNSTOFF=@Brennstoff, KESSELART=@Kesselart, BRENNERART=@Brennerart, FREI1=@Frei1, FREI2=@Frei2, FREI3=@Frei3, FREI4=@Frei4, FREI5=@Frei5, FREI6=@Frei6, FREI7=@Frei7, FREI8=@Frei8, FREI9=@Frei9, ANLAGENNUMMER=@Anlagennummer, PRUEFINTERVALL=@Pruefintervall, DUESENFABR=@Duesenfabr, EIGENPRUEFUNG=@Eigenpruefung, STRAHLUNG=@Strahlung, V_DUESE=@V_duese, VB_ABGASSTUTZEN=@Vb_abgasstutzen, VB_BAUART=@Vb_bauart, VB_TYPE=@Vb_type, VB_BAUSTOFF=@Vb_baustoff, BASISDATUM=@Basisdatum, KOORDINATEN1=@Koordinaten1, KOORDINATEN2=@Koordinaten2, KOORDINATEN3=@Koordinaten3, MESSUNGPERIODISCH=@Messungperiodisch, TERMINID=@Terminid, KESSELHERSTELLER=@Kesselhersteller, BRENNERHERSTELLER=@Brennerhersteller, VBFIXVERLEGT=@Vbfixverlegt, ALTANLAGE=@Altanlage, LASTCHANGEID=@Lastchangeid, STRINGFELD=@Stringfeld, OLDID=@Oldid, BRENNSTOFFART=@Brennstoffart, BRENNSTOFFTYP=@Brennstofftyp, BRENNERTYP=@Brennertyp, CEZEICHEN=@Cezeichen, HERSTELLERNR=@Herstellernr, PRUEFERNAME=@Pruefername, FAV=@Fav, B01=@B01, B02=@B02, B03=@B03, B04=@B04, B05=@B05, B06=@B06, B07=@B07, B08=@B08, B09=@B09, B10=@B10, B11=@B11, B12=@B12, B13=@B13, B14=@B14, B15=@B15, Z01=@Z01, Z02=@Z02, Z03=@Z03, Z04=@Z04, Z05=@Z05, Z06=@Z06, Z07=@Z07, Z08=@Z08, Z09=@Z09, Z10=@Z10, Z11=@Z11, Z12=@Z12, Z13=@Z13, Z14=@Z14, Z15=@Z15, FREI10=@Frei10, FREI11=@Frei11, FREI12=@Frei12, FREI13=@Frei13, FREI14=@Frei14, FREI15=@Frei15, FREI16=@Frei16, FREI17=@Frei17, FREI18=@Frei18, FREI19=@Frei19, FREI20=@Frei20, BEZ1=@Bez1, BEZ2=@Bez2, BEZ3=@Bez3, AENDERUNGID=@Aenderungid, RRDURCHMESSER=@Rrdurchmesser, RRLAENGE=@Rrlaenge, VBFEUCHTEEMPF=@Vbfeuchteempf, VBDRUCKKLASSE=@Vbdruckklasse, T_BAUSTOFF=@T_baustoff, AW_BEZEICHNUNG=@Aw_bezeichnung, AW_BAUSTOFF=@Aw_baustoff, AW_GROESSE=@Aw_groesse, LT_BEZEICHNUNG=@Lt_bezeichnung, LT_BAUSTOFF=@Lt_baustoff, FD_BEZEICHNUNG=@Fd_bezeichnung, FD_FABRIKAT=@Fd_fabrikat, ANLAGENSTATUS=@Anlagenstatus, ANLNR=@Anlnr, HDBDATUM=@Hdbdatum, HDBSTATUS=@Hdbstatus, HDBERRMESS=@Hdberrmess, VB_ROHRLAENGEWAAGRECHT=@Vb_rohrlaengewaagrecht, VERBRENNUNGSLUFT=@Verbrennungsluft, KESAHERSTELLERID=@Kesaherstellerid, KESATYPID=@Kesatypid, STOCKWERK=@Stockwerk, HDBBETRIEB=@Hdbbetrieb, GWZ1=@Gwz1, GWZ2=@Gwz2, GWZ3=@Gwz3, OBJEKTKZ=@Objektkz, EIGENTUEMERID=@Eigentuemerid, AGWRLFDNR=@Agwrlfdnr, AGWRTUER=@Agwrtuer, AGWRTOP=@Agwrtop, AGWRSTOCK=@Agwrstock, AGWRLAGE=@Agwrlage, AGWRNUTZUNGSART=@Agwrnutzungsart, AGWRNUTZFLAECHE=@Agwrnutzflaeche, STOCKWERKID=@Stockwerkid, GUID=@Guid, VBGUID=@Vbguid\r\n" +
                    "\t\t\t\t\t\t\tWHERE OBJEKT=@Objekt AND BEZEICHNUNG=@Bezeichnung",
                SqlDelete = "DELETE FROM FEUERSTAETTE WHERE OBJEKT=@Objekt AND BEZEICHNUNG=@Bezeichnung",
                AutoGenerateChangeSql = true
            };
            // @Objekt is the first half of the row key used by WHERE in UPDATE and DELETE,
            // declared as a string of length 10. Parameters are added in the same order as the
            // columns of the SELECT list, so the two lists can be compared line by line when
            // editing.
            tableDescription.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            // Together with @Objekt, this value picks the rows that UPDATE and DELETE act on.
            // WHERE compares by value only, so if several rows share both values, each statement
            // affects all of them.
            tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 10));
            // @Id is a 32-bit integer, and UPDATE writes it like any ordinary column. It plays no
            // part in finding the row: an update that changes @Id still matches on OBJEKT and
            // BEZEICHNUNG.
            tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Installationsfirma", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Typbezeichnung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            // Int16 parameters such as @Betrieb and the year fields @W_baujahr, @V_baujahr and
            // @T_baujahr hold values from -32768 to 32767. A four-digit year such as 1998 fits
            // easily, but no value above 32767 can be represented by this type.
            tableDescription.Parameters.Add(new SqlParameterData("@Betrieb", DbType.Int16));
            // @Notiz is registered without a length argument, unlike most string parameters here.
            // The same overload is used for @Rueckbrandsich and @Stringfeld.
            tableDescription.Parameters.Add(new SqlParameterData("@Notiz", DbType.String));
            tableDescription.Parameters.Add(new SqlParameterData("@W_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Rueckbrandsich", DbType.String));
            // DbType.Single is a 32-bit floating-point value that keeps about seven significant
            // digits, so 12.345678 comes back as roughly 12.34568. The same type is used for the
            // volume, size, nominal-range and Z01 to Z15 parameters further down.
            tableDescription.Parameters.Add(new SqlParameterData("@Wassergehalt", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Luftquerschnitt", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Geraetetyp", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@V_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@V_durchsatz", DbType.Single));
            // @T_nummer is declared as a 255-character string rather than a numeric type. Any
            // leading zeros or letters in the value are therefore kept as text and not converted.
            tableDescription.Parameters.Add(new SqlParameterData("@T_nummer", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@T_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@T_gefaesse", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@T_volumen", DbType.Single));
            // One-character string parameters start here with @T_tempwaechter. The run through
            // @Absperr, many later fields and @B01 to @B15 all share this declared size of 1.
            tableDescription.Parameters.Add(new SqlParameterData("@T_tempwaechter", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@T_tagesbehaelter", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_innenlichte", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_rohrgesamt", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_anschlusshoehe", DbType.Single));
            // The 255-character strings from @Vb_bogen to @Beschickung sit next to each other in
            // the same order as their columns in the statements. 255 is the widest explicit length
            // used anywhere in this list.
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_bogen", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@T_behaelterart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@T_lagerung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Rauchgasueberw", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@W_lage", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Beschickung", DbType.String, 255));
            // @Luftzufuhr is declared with length 4. Apart from 1, 10 and 255, the other widths
            // used in this list are 2, 3, 5, 15, 20, 38 and 40. This method does not check any of
            // these lengths against the database.
            tableDescription.Parameters.Add(new SqlParameterData("@Luftzufuhr", DbType.String, 4));
            tableDescription.Parameters.Add(new SqlParameterData("@Warmwasser", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Heizung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_waermedaemmung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_pruefoeffnung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_waermeerf", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_prueferf", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Absperr", DbType.String, 1));
            // @V_type and @W_type are 40-character strings. The same width is used for @V_duese,
            // @Cezeichen, @Herstellernr, @Pruefername and @Agwrlage.
            tableDescription.Parameters.Add(new SqlParameterData("@V_type", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@W_type", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@W_bauart", DbType.String, 10));
            // Minimum and maximum come as separate Single parameters (@Nennleistung_min and _max,
            // @Nennbelastung_min and _max). This method does not relate them to each other, so
            // nothing here requires min to be no greater than max.
            tableDescription.Parameters.Add(new SqlParameterData("@Nennleistung_min", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Nennleistung_max", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Nennbelastung_min", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Nennbelastung_max", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Dimensionierung", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Aufstellung", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Lastausgleich", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@V_duesengroesse", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@V_duesenwinkel", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Waermedaemmung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Waermesaniert", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Regelung_auto", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Kondensatablauf", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Regelung_man", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Temperaturgefuehrt", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Sommerwasser", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefbar", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefpflicht", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Beschickungsart", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Abzug", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Luftverbund", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_einbauten", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Raumgroesse", DbType.Single));
            // @Letztepruefung and @Naechstepruefung are DateTime parameters. Together with
            // @Basisdatum and @Hdbdatum further down, they are the only four date-typed values in
            // the list.
            tableDescription.Parameters.Add(new SqlParameterData("@Letztepruefung", DbType.DateTime));
            tableDescription.Parameters.Add(new SqlParameterData("@Naechstepruefung", DbType.DateTime));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesselart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennerart", DbType.String, 255));
            // @Frei1 to @Frei9 and, later, @Frei10 to @Frei20 are twenty strings of length 255
            // with the same shape. They are split into two runs here because they appear as two
            // separate runs in the SELECT list.
            tableDescription.Parameters.Add(new SqlParameterData("@Frei1", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei2", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei3", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei4", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei5", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei6", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei7", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei8", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei9", DbType.String, 255));
            // @Anlagennummer is a 15-character string, while @Anlnr further down is declared with
            // 20 characters. Each is bound to its own column and placeholder.
            tableDescription.Parameters.Add(new SqlParameterData("@Anlagennummer", DbType.String, 15));
            // @Pruefintervall is an Int16. This method computes no relation between it and the two
            // test dates above; it only registers the type.
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefintervall", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Duesenfabr", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Eigenpruefung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Strahlung", DbType.Single));
            // @V_duese is a 40-character string, unlike the nozzle size and angle above, which are
            // Single values.
            tableDescription.Parameters.Add(new SqlParameterData("@V_duese", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_abgasstutzen", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_bauart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_type", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_baustoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Basisdatum", DbType.DateTime));
            // @Koordinaten1 to @Koordinaten3 are Int16, so each coordinate is limited to the range
            // -32768 to 32767.
            tableDescription.Parameters.Add(new SqlParameterData("@Koordinaten1", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Koordinaten2", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Koordinaten3", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Messungperiodisch", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Terminid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesselhersteller", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennerhersteller", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vbfixverlegt", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Sortfeuer", DbType.String, 0));
            tableDescription.Parameters.Add(new SqlParameterData("@Altanlage", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Lastchangeid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Stringfeld", DbType.String));
            tableDescription.Parameters.Add(new SqlParameterData("@Oldid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstoffart", DbType.String, 1));
            // @Brennstofftyp and @Vbdruckklasse further down are the only two strings of length 2
            // in the list.
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstofftyp", DbType.String, 2));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennertyp", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Cezeichen", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Herstellernr", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennwert", DbType.String, 0));
            tableDescription.Parameters.Add(new SqlParameterData("@Aggregatszustand", DbType.String, 4));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefername", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Fav", DbType.String, 1));
            // @B01 to @B15 are fifteen one-character strings, and @Z01 to @Z15 that follow are
            // fifteen Single values. Both runs use two-digit numbering that matches the column
            // names exactly.
            tableDescription.Parameters.Add(new SqlParameterData("@B01", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B02", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B03", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B04", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B05", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B06", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B07", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B08", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B09", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B10", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B11", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B12", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B13", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B14", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@B15", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Z01", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z02", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z03", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z04", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z05", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z06", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z07", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z08", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z09", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z10", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z11", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z12", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z13", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z14", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Z15", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei10", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei11", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei12", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei13", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei14", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei15", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei16", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei17", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei18", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei19", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei20", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Bez1", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Bez2", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Bez3", DbType.String, 255));
            // @Aenderungid is a 32-bit integer, like @Lastchangeid, @Terminid and @Oldid above.
            // Values from -2147483648 to 2147483647 fit.
            tableDescription.Parameters.Add(new SqlParameterData("@Aenderungid", DbType.Int32));
            // @Rrdurchmesser and @Rrlaenge are Single values, so fractional lengths and diameters
            // are passed through as they are.
            tableDescription.Parameters.Add(new SqlParameterData("@Rrdurchmesser", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Rrlaenge", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vbfeuchteempf", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vbdruckklasse", DbType.String, 2));
            tableDescription.Parameters.Add(new SqlParameterData("@T_baustoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Aw_bezeichnung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Aw_baustoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Aw_groesse", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Lt_bezeichnung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Lt_baustoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Fd_bezeichnung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Fd_fabrikat", DbType.String, 255));
            // @Anlagenstatus and @Hdbstatus below are one-character strings, so each status is
            // stored as a single character rather than as a number.
            tableDescription.Parameters.Add(new SqlParameterData("@Anlagenstatus", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Anlnr", DbType.String, 20));
            // @Hdbdatum is a DateTime and @Hdberrmess a 255-character string. They are registered
            // in the same order in which HDBDATUM, HDBSTATUS and HDBERRMESS appear in the
            // statements.
            tableDescription.Parameters.Add(new SqlParameterData("@Hdbdatum", DbType.DateTime));
            tableDescription.Parameters.Add(new SqlParameterData("@Hdbstatus", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Hdberrmess", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_rohrlaengewaagrecht", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Verbrennungsluft", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesaherstellerid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesatypid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Stockwerk", DbType.Int16));
            // @Hdbbetrieb and @Agwrstock below are the only three-character strings in the list.
            tableDescription.Parameters.Add(new SqlParameterData("@Hdbbetrieb", DbType.String, 3));
            tableDescription.Parameters.Add(new SqlParameterData("@Gwz1", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Gwz2", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Gwz3", DbType.Int32));
            // @Objektkz is an Int16, while @Eigentuemerid next to it is an Int32, so the two
            // values have different ranges.
            tableDescription.Parameters.Add(new SqlParameterData("@Objektkz", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Eigentuemerid", DbType.Int32));
            // The @Agwr parameters form one group: strings of 5, 20, 20, 3, 40 and 255 characters,
            // followed by @Agwrnutzflaeche as a Single. This mirrors the AGWR columns near the end
            // of the SELECT list.
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrlfdnr", DbType.String, 5));
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrtuer", DbType.String, 20));
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrtop", DbType.String, 20));
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrstock", DbType.String, 3));
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrlage", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrnutzungsart", DbType.String, 255));
            // @Agwrnutzflaeche is the only Single in the AGWR group; every other member of that
            // group is a string.
            tableDescription.Parameters.Add(new SqlParameterData("@Agwrnutzflaeche", DbType.Single));
            // @Stockwerkid is an Int32, whereas @Stockwerk above is an Int16, so the two columns
            // use different integer widths.
            tableDescription.Parameters.Add(new SqlParameterData("@Stockwerkid", DbType.Int32));
            // @Guid and @Vbguid are strings of length 38, exactly the length of a GUID in its
            // braced text form. That form has 32 hex digits, 4 hyphens and 2 braces, which gives
            // 38.
            tableDescription.Parameters.Add(new SqlParameterData("@Guid", DbType.String, 38));
            tableDescription.Parameters.Add(new SqlParameterData("@Vbguid", DbType.String, 38));
            // This flag is set only after the last parameter has been added, so within this method
            // it is never true while the list is still incomplete. Any new parameter has to be
            // added above this line to keep that order.
            tableDescription.ParameterCreated = true;
            // Each call returns a newly constructed TableDescription, built from scratch by the
            // steps above.
            return tableDescription;
        }
        #endregion Feuerstätte_fix
    }
}
