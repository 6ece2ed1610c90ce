/*
 * Builds TableDescription objects that pair a SELECT with optional WHERE and ORDER BY clauses,
 * named SQL parameters and, for editable tables, explicit INSERT, UPDATE and DELETE text. Every
 * public builder takes a DbInfo and returns a newly constructed descriptor, so no state is shared
 * between calls. GetTableFeuerstaette picks one of two private builders by database version. The
 * extended builder and GetTableVorlagen attach child descriptors: GetTableMessung and
 * GetTablePerson as detail tables, and sub-tables tied by FirstFieldName to aliased columns of the
 * parent SELECT. Each @name used in a condition or change statement is declared through
 * Parameters.Add, so SQL text and parameter lists must be changed together.
 */
using System;
using System.Data;
using QuaneNo.Base;
using ValreVio;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;

namespace QuaneNo.Records.Anlage.TableEnhanced
{
    /// <summary>
    /// Holds only static builders, so callers never create an instance. Each call constructs its
    /// descriptors from scratch, so a caller may adjust a returned description, for example by
    /// adding parameters, without affecting later calls. The string passed to the TableDescription
    /// constructor is the descriptor's own name. The Feuerstaette builders show that this name can
    /// differ from the database table set through Tablename.
    /// </summary>
    public class TableFactoryAnlage
    {
        /// <summary>
        /// Returns every Brennstoff row with all columns, sorted by Kennung, with no condition and
        /// no parameters, so the result never depends on a caller-supplied value. Because the query
        /// is SELECT *, a column added to Brennstoff appears in the result without a change here.
        /// </summary>
        public static TableDescription GetTableBrennstoffe(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("BRENNSTOFF")
                {
                    SqlSelect = "SELECT * FROM Brennstoff",
                    SqlOrder = "ORDER BY Kennung",
                };
            return tableDescription;
        }

        public static TableDescription GetTableRFGNR(DbInfo dbInfo)
        {
            // Bezeichnung is renamed Kennung and Typbezeichnung is renamed Name, so consumers read
            // ID, Kennung and Name rather than the table's own column names. SqlOrder still names
            // the original column R.Bezeichnung, which holds the same value as the Kennung alias.
            // If the alias changes, the ordering is unaffected.
            TableDescription tableDescription = new TableDescription("RFGNR")
            {
                SqlSelect = @"SELECT ID, Bezeichnung Kennung, Typbezeichnung Name
                   FROM Rauchfang R",
                SqlCondition = "WHERE R.Objekt=@Objekt",
                SqlOrder = "ORDER BY R.Bezeichnung",
            };
            // @Objekt is the only placeholder in SqlCondition. It is declared as a string of width
            // 10, the same type and width used for @Objekt in the Partei, Feuerstaette and Messung
            // builders, so one Objekt key value fits all of them alike.
            tableDescription.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            // The flag is set after the last Add, the same order SwitchToOlderVersion and
            // GetTableMessung follow. A parameter appended below this line would land after the
            // flag is set.
            tableDescription.ParameterCreated = true;

            return tableDescription;
        }

        /// <summary>
        /// Returns Eingabe rows restricted to a fixed set of fifteen Typ codes, sorted by Wert. The
        /// list is a literal inside SqlCondition rather than a parameter. Adding or removing a code
        /// therefore means editing this string, and nothing is added to Parameters. Each row keeps
        /// its Typ column, so consumers can tell the codes apart within the single result.
        /// </summary>
        public static TableDescription GetTableEingabe(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("EINGABE")
            {
                SqlSelect = @"SELECT ID, Wert , Typ
                   FROM Eingabe",
                SqlCondition = "WHERE Typ IN (5,6,9,10,23,25,26,28,29,32,33,34,35,37,46)",
                SqlOrder = "ORDER BY Wert",
            };
           return tableDescription;
        }

        public static TableDescription GetTableKesaKesselTypen(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("KESAKESSELTYPEN")
            {
                SqlSelect = @"SELECT *
                   FROM Kesakesseltypen KT",
                SqlCondition = "WHERE KT.HERSTELLERID=@HERSTELLERNR",
            };
            // Declared Int32 with no size argument. Throughout this file, numeric and date
            // parameters are declared without a width, while most string parameters carry one.
            tableDescription.Parameters.Add(new SqlParameterData("@HERSTELLERNR", DbType.Int32));

            return tableDescription;
        }

        public static TableDescription GetTableKesaKesselHersteller(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("KESAKESSELHERSTELLER")
            {
                SqlSelect = @"SELECT *
                   FROM Kesakesselhersteller",
            };

            return tableDescription;
        }

        /// <summary>
        /// Joins each Adressbuch entry to the Person row with the same ID. Because of the LEFT
        /// JOIN, an entry stays in the result when no Person row exists. The ID column, however, is
        /// taken from Pe rather than A, so such an entry comes back with ID and Name1 both NULL
        /// while Bezeichnung, Eintragstyp and Verwendung are filled. For entries that do match,
        /// Pe.ID equals A.ID by the join condition.
        /// </summary>
        public static TableDescription GetTableAdressbuch(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("ADRESSBUCH")
                {
                    SqlSelect = @"SELECT Pe.ID, A.Bezeichnung, A.Eintragstyp, A.Verwendung, Pe.Name1
                        FROM Adressbuch A
                        LEFT JOIN Person Pe ON Pe.ID=A.ID",
                };
            return tableDescription;
        }

        /// <summary>
        /// Lists the Partei rows of one Objekt together with the linked person's Name1, sorted by
        /// that name. The inner JOIN drops any Partei whose PERSON value has no PERSON row, so the
        /// result can be shorter than the stored Partei rows. Example: an Objekt with three Partei
        /// rows, one pointing to a missing person, yields two rows.
        /// </summary>
        public static TableDescription GetTablePartei(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("PARTEI")
            {
                SqlSelect = @"SELECT P.*, PE.Name1, P.Name2
                    FROM PARTEI P JOIN PERSON PE ON PE.ID=P.PERSON",
                SqlOrder = "ORDER BY PE.Name1",
                SqlCondition = "WHERE Objekt=@Objekt",
            };
            // Declares the @Objekt placeholder of SqlCondition with the same string width of 10 as
            // the other Objekt parameters in this class.
            tableDescription.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            return tableDescription;
        }

        /// <summary>
        /// Returns every Messgeraet row with all columns, regardless of its Aktiv value. The
        /// Aktiv='J' restriction is applied only in GetTableMessgeraetFuerMitarbeiter.
        /// </summary>
        public static TableDescription GetTableMessgeraete(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("MESSGERAET")
                {
                    SqlSelect = @"SELECT * FROM Messgeraet",
                };
            return tableDescription;
        }

        /// <summary>
        /// Yields one row per Mitarbeiter and matching active device. The Aktiv='J' test sits in
        /// the ON clause of the LEFT JOIN, so an employee with no active device still appears once,
        /// with Messgeraet1 NULL. An employee whose Pruefer value matches two active devices
        /// appears twice. Moving the Aktiv test into a WHERE clause would drop employees without an
        /// active device. The device ID is returned under the name Messgeraet1, which is also an
        /// EMISSION column in GetTableMessung.
        /// </summary>
        public static TableDescription GetTableMessgeraetFuerMitarbeiter(DbInfo dbInfo)
        {
            TableDescription tableDescription = 
            new TableDescription("MESSGERAETFUERMITARBEITER")
                {
                    SqlSelect = @"Select M.Bezeichnung, M.Pruefer, G.ID Messgeraet1
                              FROM Mitarbeiter M
                              LEFT JOIN Messgeraet G ON M.Pruefer=G.Pruefer AND G.Aktiv='J'",
                    
                    AutoGenerateChangeSql = false,
                    RecordType = typeof(RecordFields),
                    FirstFieldIndex = 0,
                    DbInfo = dbInfo,
                };
            return tableDescription;
        }

        /// <summary>
        /// Loads the Feuerstaette rows whose Objekt is the fixed value '_Vorlage', each joined to
        /// its Aufgaben entry with Termintyp 3. The filter is written into SqlSelect itself rather
        /// than SqlCondition and takes no placeholder, so this builder declares no parameters. The
        /// task ID is aliased AUID so it does not collide with the ID column from X.*. A
        /// Feuerstaette without such a task keeps its row with AUID NULL, while one with two
        /// Termintyp 3 tasks appears twice.
        /// </summary>
        public static TableDescription GetTableVorlagen(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("VORLAGEN")
                {
                    SqlSelect = @"SELECT X.*,
                            AU.ID AUID, AU.Basisdatum, AU.periode,  AU.LetzteDurchfuehrung, AU.Faelligbis
                            FROM Feuerstaette X
                            LEFT JOIN Aufgaben AU ON AU.Objekt=X.Objekt AND AU.ReferenzID=X.ID AND AU.Termintyp=3
                            WHERE X.Objekt = '_Vorlage'",
                    AutoGenerateChangeSql = false,
                    SqlOrder = "ORDER BY X.Objekt",
                    RecordType = typeof(RecordKessel),
                    FirstFieldIndex = 0,
                    DbInfo = dbInfo,
                };

            // The AUFGABEN sub-table is read as EAufgaben starting at the column named AUID. That
            // name must stay identical to the alias given to AU.ID in SqlSelect above, and the
            // task's other columns follow it in the select list. SwitchTo22205 defines the same
            // sub-table against its own AUID alias.
            tableDescription.AddSubTable(new TableDescription("AUFGABEN")
                {
                    AutoGenerateChangeSql = false,
                    RecordType = typeof(EAufgaben),
                    FirstFieldName = "AUID",
                });

            // Attaches a freshly built GetTableMessung descriptor as a detail table, using the
            // same dbInfo. Its SqlCondition filters on @Objekt and @Feuerstaette, so measurements
            // are selected per Objekt and Feuerstaette value.
            tableDescription.AddDetailTable(GetTableMessung(dbInfo));

            return tableDescription;
        }

        /////////////////////////////////////////////////////////////////////////////////////
        //  Table : FEUERSTAETTE
        /////////////////////////////////////////////////////////////////////////////////////

        //******************************************************************************
        // Change for DbVersion with standard implementation
        //******************************************************************************

        private static TableDescription SwitchToOlderVersion(DbInfo dbInfo)
        {
           // Builds the Feuerstaette descriptor used below DbVersion 22205. It reads a fixed set
           // of columns named one by one, so columns added to Feuerstaette later are not pulled
           // in. Rows are those of one Objekt, sorted by Bezeichnung. INSERT writes 23 columns
           // including ID, and UPDATE sets the other 22. UPDATE and DELETE both locate the row by
           // ID alone. No detail tables or sub-tables are attached.
           TableDescription tableDescription;
            // The descriptor name KESSEL and the TableId T_FEUERSTAETTE are the same as in
            // SwitchTo22205. Callers of GetTableFeuerstaette therefore see the same identity
            // whichever branch is taken.
            tableDescription = new TableDescription("KESSEL")
            {
                // changing table name, so tableid is the same as in Database
                Tablename = "FEUERSTAETTE",

                SqlSelect = @"SELECT ID, Objekt, Bezeichnung, Typbezeichnung, Rauchfang, Parteiid,
                                                       Betrieb, W_Baujahr, W_Lage, Brennstoffart, Brennstofftyp, Brennertyp,  
                                                       W_Type, Nennleistung_Max, Nennbelastung_Max, 
                                                       Pruefbar, Pruefpflicht, Eigenpruefung, 
                                                       Pruefername, Kesselhersteller, Altanlage
                          FROM Feuerstaette X",
                SqlCondition = "WHERE X.Objekt=@Objekt",
                SqlOrder = "ORDER BY X.Bezeichnung",
                PrimaryKey = "ID",
                TableId = (short)TableIDs.T_FEUERSTAETTE,
                
                SqlInsert = @"INSERT INTO Feuerstaette (ID, Objekt, Bezeichnung, Typbezeichnung, Rauchfang, Parteiid,
                                                       Betrieb, W_Baujahr, W_Lage, Brennstoffart, Brennstofftyp, Brennertyp,
                                                       W_Type, Nennleistung_Max, Nennbelastung_Max, 
                                                       Pruefbar, Pruefpflicht, Eigenpruefung, Pruefintervall,
                                                       LetztePruefung, Pruefername, Kesselhersteller, Altanlage)
                                           VALUES     (@Id, @Objekt, @Bezeichnung, @Typbezeichnung, @Rauchfang, @Parteiid,
                                                       @Betrieb, @W_baujahr, @W_lage, @Brennstoffart, @Brennstofftyp, @Brennertyp,
                                                       @W_type, @Nennleistung_max, @Nennbelastung_max, 
                                                       @Pruefbar, @Pruefpflicht, @Eigenpruefung, @Pruefintervall,
                                                       @Letztepruefung, @Pruefername, @Kesselhersteller, @Altanlage)",

                SqlUpdate = @"UPDATE Feuerstaette SET
                                        Objekt=@Objekt, 
                                        Bezeichnung=@Bezeichnung, 
                                        Typbezeichnung=@Typbezeichnung, 
                                        Rauchfang=@Rauchfang, 
                                        Parteiid=@Parteiid,
                                        Betrieb=@Betrieb, 
                                        W_Baujahr=@W_baujahr, 
                                        W_Lage=@W_lage, 
                                        Brennstoffart=@Brennstoffart, 
                                        Brennstofftyp=@Brennstofftyp, 
                                        Brennertyp=@Brennertyp, 
                                        W_Type=@W_type, 
                                        Nennleistung_Max=@Nennleistung_max, 
                                        Nennbelastung_Max=@Nennbelastung_max, 
                                        Pruefbar=@Pruefbar, 
                                        Pruefpflicht=@Pruefpflicht, 
                                        Eigenpruefung=@Eigenpruefung, 
                                        Pruefintervall=@Pruefintervall,
                                        LetztePruefung=@Letztepruefung, 
                                        Pruefername=@Pruefername,
                                        Kesselhersteller=@Kesselhersteller, 
                                        Altanlage=@Altanlage
                                WHERE ID=@Id",

                SqlDelete = "DELETE FROM Feuerstaette WHERE ID=@Id",
                
            };
            
            // Declares one entry for each of the 23 distinct placeholders in the SQL above.
            // @Objekt serves both SqlCondition and the INSERT, and @Id serves the INSERT, UPDATE
            // and DELETE. String widths vary by column: Bezeichnung and Rauchfang are 10, flags
            // such as Pruefbar, Eigenpruefung and Altanlage are 1, Brennstofftyp is 2, and
            // free-text values like Typbezeichnung and W_lage are 255.
            tableDescription.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Typbezeichnung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Betrieb", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@W_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@W_lage", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstoffart", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstofftyp", DbType.String, 2));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennertyp", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@W_type", DbType.String, 40));
            // Nennleistung_max and Nennbelastung_max are the only Single parameters in this
            // builder. Betrieb, W_baujahr and Pruefintervall are Int16, and Id and Parteiid are
            // Int32.
            tableDescription.Parameters.Add(new SqlParameterData("@Nennleistung_max", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Nennbelastung_max", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefbar", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefpflicht", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Eigenpruefung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefintervall", DbType.Int16));
            // @Letztepruefung is the only DateTime parameter of this builder and appears in both
            // the INSERT column list and the UPDATE SET list.
            tableDescription.Parameters.Add(new SqlParameterData("@Letztepruefung", DbType.DateTime));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefername", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesselhersteller", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Altanlage", DbType.String, 1));
            // Set once all 23 entries have been added, as the final step before the descriptor is
            // returned.
            tableDescription.ParameterCreated = true;
            
            return tableDescription;
        }

        //******************************************************************************
        // Change for DbVersion with extended implementation
        //******************************************************************************

        private static TableDescription SwitchTo22205(DbInfo dbInfo)
        {
            // Builds the Feuerstaette descriptor for DbVersion 22205 and above. One SELECT returns
            // each Feuerstaette row with all of its columns plus three joined groups: its
            // Termintyp 3 task from Aufgaben, the Partei its ParteiID points to, and that Partei's
            // person from Personendaten. All joins are LEFT, so a Feuerstaette without a task,
            // Partei or person still loads, with the joined columns NULL. A second Termintyp 3
            // task for the same Feuerstaette repeats the row.
            TableDescription tableDescription;
            // Only Objekt is filtered when loading, through SqlCondition. RefreshCondition narrows
            // further to one Bezeichnung within that Objekt, so a refresh needs both @Objekt and
            // @Bezeichnung filled with the stored values.
            tableDescription = new TableDescription("KESSEL")
                {
                    SqlSelect = @"SELECT X.*, A.ID AUID, A.Bezeichnung, A.Basisdatum, A.Periode, A.LetzteDurchfuehrung, A.FaelligBis,
                                     W.ID WohnungID, W.LfdNr WohnungLfdNr, W.Stiege, W.Geschoss, W.wgsnr,
                                    P1.ID BenID, P1.Vorname BenVorname, P1.Titel BenTitel, P1.Name1 BenName1, P1.Name2 BenName2, P1.AdresseID BenAdresseID, P1.Anschrift BenAnschrift, P1.tel1 BenTel1, P1.Tel2 BenTel2, P1.Tel3 BenTel3, P1.Email BenEmail, P1.Hnr BenHnr, P1.HnrTxt BenHnrTxt
                             FROM Feuerstaette X
                             LEFT JOIN Aufgaben A ON X.Objekt=A.Objekt AND X.ID=A.ReferenzID AND A.Termintyp=3
                             LEFT JOIN Partei W ON X.ParteiID=W.ID
                             LEFT JOIN Personendaten P1 ON W.Person=P1.ID",

                    AutoGenerateChangeSql = false,
                    SqlCondition = "WHERE X.Objekt=@Objekt",
                    RefreshCondition  = "WHERE X.Objekt=@Objekt AND X.Bezeichnung=@Bezeichnung",
                    RecordType = typeof(RecordKessel),
                    PrimaryKey = "ID",
                    
                    Tablename = "FEUERSTAETTE",
                    TableId = (short)TableIDs.T_FEUERSTAETTE,
                    FirstFieldIndex = 0,
                    DbInfo = dbInfo,

                    // Sql
                    SqlInsert = @"INSERT INTO FEUERSTAETTE (Objekt, Bezeichnung, Id, Aenderungid, Anlagenstatus, Installationsfirma, Typbezeichnung, Rauchfang, Parteiid, Betrieb, Notiz, W_Baujahr, Rueckbrandsich,
                Luftquerschnitt, Geraetetyp, V_Baujahr, V_Durchsatz, T_Nummer, T_Baujahr, T_Gefaesse, T_Volumen, T_Tempwaechter, T_Tagesbehaelter, Vb_Innenlichte, Vb_Rohrgesamt, Vb_Bogen, T_Behaelterart,
                T_Lagerung, Rauchgasueberw, W_Lage, Beschickung, Luftzufuhr, Warmwasser, Heizung, Vb_Waermedaemmung, Vb_Pruefoeffnung, Vb_Waermeerf, Vb_Prueferf, Absperr, V_Type, W_Type, W_Bauart, Nennleistung_Min, 
                Nennleistung_Max, Nennbelastung_Min, Nennbelastung_Max, Dimensionierung, Aufstellung, Lastausgleich, V_Duesengroesse, V_Duesenwinkel, Waermedaemmung, Waermesaniert, Regelung_Auto, Kondensatablauf,
                Regelung_Man, Temperaturgefuehrt, Sommerwasser, Pruefbar, Pruefpflicht, Beschickungsart, Abzug, Luftverbund, Vb_Einbauten, Raumgroesse, Letztepruefung, Naechstepruefung, Brennstoff, Kesselart,
                Brennerart, Frei1, Frei2, Frei3, Frei4, Frei5, Frei6, Frei7, Frei8, Frei9, Anlagennummer, Pruefintervall, Duesenfabr, Eigenpruefung, Strahlung, V_Duese, Vb_Abgasstutzen, Vb_Bauart, Vb_Type,
                Vb_Baustoff, Kesselhersteller, Brennerhersteller, Vbfixverlegt, Altanlage, Stringfeld, Brennstoffart, Brennstofftyp, Brennertyp, Cezeichen, Herstellernr, Pruefername, Fav, B01, B02, B03,
                B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, Frei10, Frei11, Frei12, Frei13, Frei14, Frei15, Anlnr)
                             VALUES (
                             @Objekt, @Bezeichnung, @Id, @Aenderungid, @Anlagenstatus, @Installationsfirma, @Typbezeichnung, @Rauchfang, @Parteiid, @Betrieb, @Notiz, @W_baujahr, @Rueckbrandsich,
                @Luftquerschnitt, @Geraetetyp, @V_baujahr, @V_durchsatz, @T_nummer, @T_baujahr, @T_gefaesse, @T_volumen, @T_tempwaechter, @T_tagesbehaelter, @Vb_innenlichte, @Vb_rohrgesamt, @Vb_bogen, @T_behaelterart,
                @T_lagerung, @Rauchgasueberw, @W_lage, @Beschickung, @Luftzufuhr, @Warmwasser, @Heizung, @Vb_waermedaemmung, @Vb_pruefoeffnung, @Vb_waermeerf, @Vb_prueferf, @Absperr, @V_type, @W_type, @W_bauart, @Nennleistung_min,
                @Nennleistung_max, @Nennbelastung_min, @Nennbelastung_max, @Dimensionierung, @Aufstellung, @Lastausgleich, @V_duesengroesse, @V_duesenwinkel, @Waermedaemmung, @Waermesaniert, @Regelung_auto, @Kondensatablauf,
                @Regelung_man, @Temperaturgefuehrt, @Sommerwasser, @Pruefbar, @Pruefpflicht, @Beschickungsart, @Abzug, @Luftverbund, @Vb_einbauten, @Raumgroesse, @Letztepruefung, @Naechstepruefung, @Brennstoff, @Kesselart,
                @Brennerart, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Frei6, @Frei7, @Frei8, @Frei9, @Anlagennummer, @Pruefintervall, @Duesenfabr, @Eigenpruefung, @Strahlung, @V_duese, @Vb_abgasstutzen, @Vb_bauart, @Vb_type,
                @Vb_baustoff, @Kesselhersteller, @Brennerhersteller, @Vbfixverlegt, @Altanlage, @Stringfeld, @Brennstoffart, @Brennstofftyp, @Brennertyp, @Cezeichen, @Herstellernr, @Pruefername, @Fav, @B01, @B02, @B03,
                @B04, @B05, @B06, @B07, @B08, @B09, @B10, @B11, @B12, @B13, @B14, @B15, @Z01, @Z02, @Z03, @Z04, @Z05, @Z06, @Z07, @Z08, @Z09, @Z10, @Z11, @Z12, @Z13, @Z14, @Z15, @Frei10, @Frei11, @Frei12, @Frei13, @Frei14, @Frei15, @Anlnr)",

                    SqlUpdate = @"UPDATE Feuerstaette SET
                              Objekt=@Objekt, Bezeichnung=@Bezeichnung, Id=@Id, Aenderungid=@Aenderungid, Anlagenstatus=@Anlagenstatus, Installationsfirma=@Installationsfirma, Typbezeichnung=@Typbezeichnung, 
                              Rauchfang=@Rauchfang, Parteiid=@Parteiid, Betrieb=@Betrieb, Notiz=@Notiz, W_Baujahr=@W_baujahr, Rueckbrandsich=@Rueckbrandsich, Luftquerschnitt=@Luftquerschnitt,
                Geraetetyp = @Geraetetyp,
                V_Baujahr = @V_baujahr,
                V_Durchsatz = @V_durchsatz,
                T_Nummer = @T_nummer,
                T_Baujahr = @T_baujahr,
                T_Gefaesse = @T_gefaesse,
                T_Volumen = @T_volumen,
                T_Tempwaechter = @T_tempwaechter,
                T_Tagesbehaelter = @T_tagesbehaelter,
                Vb_Innenlichte = @Vb_innenlichte,
                Vb_Rohrgesamt = @Vb_rohrgesamt,
                Vb_Bogen = @Vb_bogen,
                T_Behaelterart = @T_behaelterart,
                T_Lagerung = @T_lagerung,
                Rauchgasueberw = @Rauchgasueberw,
                W_Lage = @W_lage,
                Beschickung = @Beschickung,
                Luftzufuhr = @Luftzufuhr,
                Warmwasser = @Warmwasser,
                Heizung = @Heizung,
                Vb_Waermedaemmung = @Vb_waermedaemmung,
                Vb_Pruefoeffnung = @Vb_pruefoeffnung,
                Vb_Waermeerf = @Vb_waermeerf,
                Vb_Prueferf = @Vb_prueferf,
                Absperr = @Absperr,
                V_Type = @V_type,
                W_Type = @W_type,
                W_Bauart = @W_bauart,
                Nennleistung_Min = @Nennleistung_min,
                Nennleistung_Max = @Nennleistung_max,
                Nennbelastung_Min = @Nennbelastung_min,
                Nennbelastung_Max = @Nennbelastung_max,
                Dimensionierung = @Dimensionierung,
                Aufstellung = @Aufstellung,
                Lastausgleich = @Lastausgleich,
                V_Duesengroesse = @V_duesengroesse,
                V_Duesenwinkel = @V_duesenwinkel,
                Waermedaemmung = @Waermedaemmung,
                Waermesaniert = @Waermesaniert,
                Regelung_Auto = @Regelung_auto,
                Kondensatablauf = @Kondensatablauf,
                Regelung_Man = @Regelung_man,
                Temperaturgefuehrt = @Temperaturgefuehrt,
                Sommerwasser = @Sommerwasser,
                Pruefbar = @Pruefbar,
                Pruefpflicht = @Pruefpflicht,
                Beschickungsart = @Beschickungsart,
                Abzug = @Abzug,
                Luftverbund = @Luftverbund,
                Vb_Einbauten = @Vb_einbauten,
                Raumgroesse = @Raumgroesse,
                Letztepruefung = @Letztepruefung,
                Naechstepruefung = @Naechstepruefung,
                Brennstoff = @Brennstoff,
                Kesselart = @Kesselart,
                Brennerart = @Brennerart,
                Frei1 = @Frei1,
                Frei2 = @Frei2,
                Frei3 = @Frei3,
                Frei4 = @Frei4,
                Frei5 = @Frei5,
                Frei6 = @Frei6,
                Frei7 = @Frei7,
                Frei8 = @Frei8,
                Frei9 = @Frei9,
                Anlagennummer = @Anlagennummer,
                Pruefintervall = @Pruefintervall,
                Duesenfabr = @Duesenfabr,
                Eigenpruefung = @Eigenpruefung,
                Strahlung = @Strahlung,
                V_Duese = @V_duese,
                Vb_Abgasstutzen = @Vb_abgasstutzen,
                Vb_Bauart = @Vb_bauart,
                Vb_Type = @Vb_type,
                Vb_Baustoff = @Vb_baustoff,
                Kesselhersteller = @Kesselhersteller,
                Brennerhersteller = @Brennerhersteller,
                Vbfixverlegt = @Vbfixverlegt,
                Altanlage = @Altanlage,
                Stringfeld = @Stringfeld,
                Brennstoffart = @Brennstoffart,
                Brennstofftyp = @Brennstofftyp,
                Brennertyp = @Brennertyp,
                Cezeichen = @Cezeichen,
                Herstellernr = @Herstellernr,
                Pruefername = @Pruefername,
                Fav = @Fav,
                B01 = @B01,
                B02 = @B02,
                B03 = @B03,
                B04 = @B04,
                B05 = @B05,
                B06 = @B06,
                B07 = @B07,
                B08 = @B08,
                B09 = @B09,
                B10 = @B10,
                B11 = @B11,
                B12 = @B12,
                B13 = @B13,
                B14 = @B14,
                B15 = @B15,
                Z01 = @Z01,
                Z02 = @Z02,
                Z03 = @Z03,
                Z04 = @Z04,
                Z05 = @Z05,
                Z06 = @Z06,
                Z07 = @Z07,
                Z08 = @Z08,
                Z09 = @Z09,
                Z10 = @Z10,
                Z11 = @Z11,
                Z12 = @Z12,
                Z13 = @Z13,
                Z14 = @Z14,
                Z15 = @Z15,
                Frei10 = @Frei10,
                Frei11 = @Frei11,
                Frei12 = @Frei12,
                Frei13 = @Frei13,
                Frei14 = @Frei14,
                Frei15 = @Frei15,
                Anlnr = @Anlnr
                Where ID=@Id",

                    SqlDelete = "DELETE FROM FEUERSTAETTE WHERE OBJEKT=@Objekt AND BEZEICHNUNG=@Bezeichnung",
                };

            // UPDATE locates its row by ID, whereas SqlDelete uses Objekt plus Bezeichnung. A
            // delete therefore needs @Objekt and @Bezeichnung to carry the stored values, and it
            // removes every Feuerstaette row sharing both. Example: two rows with the same Objekt
            // and Bezeichnung K1 are both deleted by one call. The SQL placeholders keep the
            // parameter spelling, such as @W_baujahr for column W_Baujahr.
            tableDescription.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 10));
            // @Id appears both as a SET target and as the WHERE key of the UPDATE. The statement
            // therefore writes back the ID it matched on, leaving the key unchanged.
            tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Aenderungid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Anlagenstatus", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Installationsfirma", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Typbezeichnung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Betrieb", DbType.Int16));
            // @Notiz carries no width, like @Rueckbrandsich and @Stringfeld further down. Every
            // other string parameter in this builder is declared with an explicit width.
            tableDescription.Parameters.Add(new SqlParameterData("@Notiz", DbType.String));
            tableDescription.Parameters.Add(new SqlParameterData("@W_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Rueckbrandsich", DbType.String));
            tableDescription.Parameters.Add(new SqlParameterData("@Luftquerschnitt", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Geraetetyp", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@V_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@V_durchsatz", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@T_nummer", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@T_baujahr", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@T_gefaesse", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@T_volumen", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@T_tempwaechter", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@T_tagesbehaelter", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_innenlichte", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_rohrgesamt", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_bogen", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@T_behaelterart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@T_lagerung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Rauchgasueberw", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@W_lage", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Beschickung", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Luftzufuhr", DbType.String, 4));
            tableDescription.Parameters.Add(new SqlParameterData("@Warmwasser", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Heizung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_waermedaemmung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_pruefoeffnung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_waermeerf", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_prueferf", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Absperr", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@V_type", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@W_type", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@W_bauart", DbType.String, 10));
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
            // Letztepruefung and Naechstepruefung are the two DateTime parameters of the extended
            // builder. Both are written by the INSERT and the UPDATE.
            tableDescription.Parameters.Add(new SqlParameterData("@Letztepruefung", DbType.DateTime));
            tableDescription.Parameters.Add(new SqlParameterData("@Naechstepruefung", DbType.DateTime));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesselart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennerart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei1", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei2", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei3", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei4", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei5", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei6", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei7", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei8", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei9", DbType.String, 255));
            // @Anlagennummer (width 15) and @Anlnr (width 20, the last entry in the list) are
            // separate columns. Each has its own place in both the INSERT and the UPDATE.
            tableDescription.Parameters.Add(new SqlParameterData("@Anlagennummer", DbType.String, 15));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefintervall", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Duesenfabr", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Eigenpruefung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Strahlung", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@V_duese", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_abgasstutzen", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_bauart", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_type", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vb_baustoff", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesselhersteller", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennerhersteller", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Vbfixverlegt", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Altanlage", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Stringfeld", DbType.String));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstoffart", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstofftyp", DbType.String, 2));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennertyp", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Cezeichen", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Herstellernr", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefername", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Fav", DbType.String, 1));
            // B01 to B15 are declared as one-character strings, and Z01 to Z15 below as Single.
            // GetTableMessung declares its own B and Z parameters with the same types.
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
            // Frei10 to Frei15 use width 255, like Frei1 to Frei9 above. All fifteen Frei columns
            // are written by both INSERT and UPDATE.
            tableDescription.Parameters.Add(new SqlParameterData("@Frei10", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei11", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei12", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei13", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei14", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei15", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Anlnr", DbType.String, 20));

            // Attaches two detail tables, each built fresh with the same dbInfo: Messung rows
            // filtered by @Objekt and @Feuerstaette, and Personendaten rows filtered by @ID.
            // SwitchToOlderVersion attaches no detail tables, so these exist only for DbVersion
            // 22205 and above.
            tableDescription.AddDetailTable(GetTableMessung(dbInfo));
            tableDescription.AddDetailTable(GetTablePerson(dbInfo));

            // The AUFGABEN sub-table is read as EAufgaben starting at AUID, the alias given to
            // A.ID in SqlSelect. Basisdatum, Periode, LetzteDurchfuehrung and FaelligBis follow it
            // in the select list. Renaming the alias requires the same change to FirstFieldName.
            tableDescription.AddSubTable(new TableDescription("AUFGABEN")
                {
                    AutoGenerateChangeSql = false,
                    RecordType = typeof(EAufgaben),
                    FirstFieldName = "AUID",
                });

            // The PARTEI sub-table is read as EPartei starting at WOHNUNGID, which the SELECT
            // writes as the alias WohnungID for W.ID. The Partei columns WohnungLfdNr, Stiege,
            // Geschoss and wgsnr follow it in the select list.
            tableDescription.AddSubTable(new TableDescription("PARTEI")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(EPartei),
                FirstFieldName = "WOHNUNGID",
            });

            // The BENUTZER sub-table is read as EPersonendaten starting at BENID. FieldPrefix BEN
            // matches the Ben prefix on every Personendaten column in the SELECT, such as
            // BenVorname, BenName1 and BenEmail. GetTablePerson uses the same EPersonendaten type
            // but reads the Personendaten columns under their own names without a prefix. A new
            // person column added to this SELECT follows the Ben alias pattern.
            tableDescription.AddSubTable(new TableDescription("BENUTZER")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(EPersonendaten),
                FirstFieldName = "BENID",
                FieldPrefix = "BEN",
            });
            return tableDescription;
        }

        /// <summary>
        /// Chooses the builder by DbInfo.DbVersion: 22205 or above gets SwitchTo22205, and anything
        /// lower gets SwitchToOlderVersion. Example: 22205 selects the extended descriptor, and
        /// 22204 the older one. Both results share descriptor name KESSEL, Tablename FEUERSTAETTE
        /// and TableId T_FEUERSTAETTE. They differ in columns read and written, in how DELETE finds
        /// its rows, and in whether detail tables and sub-tables are attached. dbInfo is
        /// dereferenced here, so a null argument throws.
        /// </summary>
        public static TableDescription GetTableFeuerstaette(DbInfo dbInfo)
        {
            TableDescription tableDescription = dbInfo.DbVersion >= 22205 ?
                SwitchTo22205(dbInfo) : 
                SwitchToOlderVersion(dbInfo);
            return tableDescription;
        }

        public static TableDescription GetTablePerson(DbInfo dbInfo)
        {
            TableDescription tableDescription = new TableDescription("PERSON")
                {
                    SqlSelect = @"SELECT AB.ID, AB.Anrede, AB.Titel, AB.Vorname, AB.Titelname, AB.Name1, AB.Name2, AB.Name3, AB.Anschrift, AB.Strasse, AB.Hausnr, AB.PLZ, AB.Ort, AB.Tel1, AB.Email
                            FROM Personendaten AB",
                    SqlCondition = "WHERE AB.ID=@ID",
                    AutoGenerateChangeSql = false,
                    RecordType = typeof(EPersonendaten),
                    DbInfo = dbInfo,
                };

            // The name @ID must match the placeholder in SqlCondition. It is declared Int32 with
            // no width, like the other numeric parameters in this class.
            tableDescription.Parameters.Add(new SqlParameterData("@ID", DbType.Int32));
            return tableDescription;
        }

        /////////////////////////////////////////////////////////////////////////////////////
        //  Table : MESSUNGEN
        /////////////////////////////////////////////////////////////////////////////////////
        
        public static TableDescription GetTableMessung(DbInfo dbInfo)
        {
            // Loads the EMISSION rows of one Objekt and one Feuerstaette, latest Datum first, each
            // joined to the Adressbuch entry named by its Pruefer column. The Adressbuch ID is
            // aliased PrueferID so the PRUEFER sub-table can start there. A measurement whose
            // Pruefer has no Adressbuch row still loads, with PrueferID NULL. INSERT writes every
            // column including ID. UPDATE and DELETE locate the row by ID alone, unlike the load
            // filter.
            TableDescription tableDescription;
            tableDescription = new TableDescription("MESSUNGEN")
                {
                    SqlSelect = @"SELECT X.*, A.ID PrueferID, A.Bezeichnung, A.Eintragstyp
                            FROM EMISSION X
                            LEFT JOIN ADRESSBUCH A ON X.Pruefer=A.ID",
                    SqlCondition = "WHERE X.Objekt=@Objekt AND X.Feuerstaette=@Feuerstaette",
                    AutoGenerateChangeSql = false,
                    SqlOrder = "ORDER BY X.Datum DESC",
                    RecordType = typeof(RecordMessung),
                    FirstFieldIndex = 0,

                    // Table definition
                    Tablename = "EMISSION",
                    TableId = (short)TableIDs.T_EMISSION,
                    PrimaryKey = "ID",
                    DbInfo = dbInfo,

                    // Sql
                    SqlInsert = @"INSERT INTO EMISSION (
							ID, OBJEKT, FEUERSTAETTE, DATUM, PRUEFER, BELASTUNG, ART, EM_ABGASTEMP, EM_HEIZRAUMTEMP, EM_CO2, EM_RUSSZAHL, EM_STAUBGEHALT, EM_O2, OELFREIHEIT, NOTIZ, EM_H2OTEMP, EM_DRUCK, EM_CO, EM_NOX, EM_COUNVERD, EM_NOUNVERD, OK, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, ANLASS, KESSELDICHT, REGELUNG, HEIZFLAECHE, ZUENDVORGANG, RAUCHGASKLAPPE, EXPLKLAPPE, RUSSBELAG, STROEMUNG, SCHIKANE, BELUEFTUNG, ENTLUEFTUNG, ROST, BRENNSTOFFOK, LRG, PROGRAMM, ZUSATZEINR, MESSGERAET1, MESSGERAET2, MESSGERAET3, VERLUST, VERLUSTMANUELL, VERBRAUCH, STRAHLUNG_JN, O2_BEZUG, RUSS1, RUSS2, RUSS3, EINHEIT, STRINGFELD, FRIST, TL_ABGASTEMP, TL_HEIZRAUMTEMP, TL_CO2, TL_O2, TL_DRUCK, TL_CO, TL_NOX, TL_COUNVERD, TL_NOUNVERD, TL_VERLUST, TL_H2OTEMP, SICHERHEITOK, VERBINDUNGSSTKOK, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15)
							VALUES (
							@Id, @Objekt, @Feuerstaette, @Datum, @Pruefer, @Belastung, @Art, @Em_Abgastemp, @Em_Heizraumtemp, @Em_Co2, @Em_Russzahl, @Em_Staubgehalt, @Em_O2, @Oelfreiheit, @Notiz, @Em_H2Otemp, @Em_Druck, @Em_Co, @Em_Nox, @Em_Counverd, @Em_Nounverd, @Ok, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Frei6, @Frei7, @Frei8, @Frei9, @Anlass, @Kesseldicht, @Regelung, @Heizflaeche, @Zuendvorgang, @Rauchgasklappe, @Explklappe, @Russbelag, @Stroemung, @Schikane, @Belueftung, @Entlueftung, @Rost, @Brennstoffok, @Lrg, @Programm, @Zusatzeinr, @Messgeraet1, @Messgeraet2, @Messgeraet3, @Verlust, @Verlustmanuell, @Verbrauch, @Strahlung_Jn, @O2_Bezug, @Russ1, @Russ2, @Russ3, @Einheit, @Stringfeld, @Frist, @Tl_Abgastemp, @Tl_Heizraumtemp, @Tl_Co2, @Tl_O2, @Tl_Druck, @Tl_Co, @Tl_Nox, @Tl_Counverd, @Tl_Nounverd, @Tl_Verlust, @Tl_H2Otemp, @Sicherheitok, @Verbindungsstkok, @B01, @B02, @B03, @B04, @B05, @B06, @B07, @B08, @B09, @B10, @B11, @B12, @B13, @B14, @B15, @Z01, @Z02, @Z03, @Z04, @Z05, @Z06, @Z07, @Z08, @Z09, @Z10, @Z11, @Z12, @Z13, @Z14, @Z15, @Frei10, @Frei11, @Frei12, @Frei13, @Frei14, @Frei15)",

                    // Sql
                    SqlUpdate = @"UPDATE EMISSION SET
							Id=@Id, Objekt=@Objekt, Feuerstaette=@Feuerstaette, Datum=@Datum, Pruefer=@Pruefer, Belastung=@Belastung, Art=@Art, Em_Abgastemp=@Em_Abgastemp, Em_Heizraumtemp=@Em_Heizraumtemp, Em_Co2=@Em_Co2, Em_Russzahl=@Em_Russzahl, Em_Staubgehalt=@Em_Staubgehalt, Em_O2=@Em_O2, Oelfreiheit=@Oelfreiheit, Notiz=@Notiz, Em_H2Otemp=@Em_H2Otemp, Em_Druck=@Em_Druck, Em_Co=@Em_Co, Em_Nox=@Em_Nox, Em_Counverd=@Em_Counverd, Em_Nounverd=@Em_Nounverd, Ok=@Ok, Frei1=@Frei1, Frei2=@Frei2, Frei3=@Frei3, Frei4=@Frei4, Frei5=@Frei5, Frei6=@Frei6, Frei7=@Frei7, Frei8=@Frei8, Frei9=@Frei9, Anlass=@Anlass, Kesseldicht=@Kesseldicht, Regelung=@Regelung, Heizflaeche=@Heizflaeche, Zuendvorgang=@Zuendvorgang, Rauchgasklappe=@Rauchgasklappe, Explklappe=@Explklappe, Russbelag=@Russbelag, Stroemung=@Stroemung, Schikane=@Schikane, Belueftung=@Belueftung, Entlueftung=@Entlueftung, Rost=@Rost, Brennstoffok=@Brennstoffok, Lrg=@Lrg, Programm=@Programm, Zusatzeinr=@Zusatzeinr, Messgeraet1=@Messgeraet1, Messgeraet2=@Messgeraet2, Messgeraet3=@Messgeraet3, Verlust=@Verlust, Verlustmanuell=@Verlustmanuell, Verbrauch=@Verbrauch, Strahlung_Jn=@Strahlung_Jn, O2_Bezug=@O2_Bezug, Russ1=@Russ1, Russ2=@Russ2, Russ3=@Russ3, Einheit=@Einheit, Stringfeld=@Stringfeld, Frist=@Frist, Tl_Abgastemp=@Tl_Abgastemp, Tl_Heizraumtemp=@Tl_Heizraumtemp, Tl_Co2=@Tl_Co2, Tl_O2=@Tl_O2, Tl_Druck=@Tl_Druck, Tl_Co=@Tl_Co, Tl_Nox=@Tl_Nox, Tl_Counverd=@Tl_Counverd, Tl_Nounverd=@Tl_Nounverd, Tl_Verlust=@Tl_Verlust, Tl_H2Otemp=@Tl_H2Otemp, Sicherheitok=@Sicherheitok, Verbindungsstkok=@Verbindungsstkok, B01=@B01, B02=@B02, B03=@B03, B04=@B04, B05=@B05, B06=@B06, B07=@B07, B08=@B08, B09=@B09, B10=@B10, B11=@B11, B12=@B12, B13=@B13, B14=@B14, B15=@B15, Z01=@Z01, Z02=@Z02, Z03=@Z03, Z04=@Z04, Z05=@Z05, Z06=@Z06, Z07=@Z07, Z08=@Z08, Z09=@Z09, Z10=@Z10, Z11=@Z11, Z12=@Z12, Z13=@Z13, Z14=@Z14, Z15=@Z15, Frei10=@Frei10, Frei11=@Frei11, Frei12=@Frei12, Frei13=@Frei13, Frei14=@Frei14, Frei15=@Frei15
							WHERE ID=@Id",
                    SqlDelete = "DELETE FROM EMISSION WHERE ID=@Id",
                };

            // The parameters serve both the load condition and the change statements. @Objekt and
            // @Feuerstaette, each a string of width 10, feed the WHERE clause as well as the
            // INSERT and UPDATE columns. @Id keys the UPDATE and DELETE.
            tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tableDescription.Parameters.Add(new SqlParameterData("@Feuerstaette", DbType.String, 10));
            // Datum is the sort column. With DESC, a measurement with a later Datum comes before
            // earlier ones, and the earliest comes last.
            tableDescription.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            // Pruefer is the EMISSION column that the SELECT joins to ADRESSBUCH.ID, which yields
            // the PrueferID alias.
            tableDescription.Parameters.Add(new SqlParameterData("@Pruefer", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Belastung", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Art", DbType.String, 40));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_abgastemp", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_heizraumtemp", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_co2", DbType.Single));
            // Em_russzahl is Int16, like Russ1 to Russ3 further down, while the other Em_ values
            // are Single.
            tableDescription.Parameters.Add(new SqlParameterData("@Em_russzahl", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_staubgehalt", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_o2", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Oelfreiheit", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Notiz", DbType.String));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_h2otemp", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_druck", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_co", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_nox", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_counverd", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Em_nounverd", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Ok", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei1", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei2", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei3", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei4", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei5", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei6", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei7", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei8", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Frei9", DbType.String, 255));

            // From @Anlass to @Zusatzeinr the parameters are single-character flags of width 1,
            // except @Anlass, which has width 255.
            tableDescription.Parameters.Add(new SqlParameterData("@Anlass", DbType.String, 255));
            tableDescription.Parameters.Add(new SqlParameterData("@Kesseldicht", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Regelung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Heizflaeche", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Zuendvorgang", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Rauchgasklappe", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Explklappe", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Russbelag", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Stroemung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Schikane", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Belueftung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Entlueftung", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Rost", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Brennstoffok", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Lrg", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Programm", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Zusatzeinr", DbType.String, 1));
            // Messgeraet1 to Messgeraet3 are Int32. GetTableMessgeraetFuerMitarbeiter returns a
            // Messgeraet ID under the same name, Messgeraet1.
            tableDescription.Parameters.Add(new SqlParameterData("@Messgeraet1", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Messgeraet2", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Messgeraet3", DbType.Int32));
            tableDescription.Parameters.Add(new SqlParameterData("@Verlust", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Verlustmanuell", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Verbrauch", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Strahlung_jn", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@O2_bezug", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Russ1", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Russ2", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Russ3", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Einheit", DbType.Int16));
            tableDescription.Parameters.Add(new SqlParameterData("@Stringfeld", DbType.String));
            // @Frist is the second DateTime parameter of this builder, beside @Datum.
            tableDescription.Parameters.Add(new SqlParameterData("@Frist", DbType.DateTime));
            // Tl_abgastemp through Tl_h2otemp are eleven Single parameters. Each one appears in
            // both the INSERT and the UPDATE column lists.
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_abgastemp", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_heizraumtemp", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_co2", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_o2", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_druck", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_co", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_nox", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_counverd", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_nounverd", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_verlust", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Tl_h2otemp", DbType.Single));
            tableDescription.Parameters.Add(new SqlParameterData("@Sicherheitok", DbType.String, 1));
            tableDescription.Parameters.Add(new SqlParameterData("@Verbindungsstkok", DbType.String, 1));
            // B01 to B15 are one-character strings and Z01 to Z15 are Single. This is the same
            // pattern SwitchTo22205 uses for the Feuerstaette B and Z columns.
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

            // The PRUEFER sub-table is read as EVwAdrbuch starting at PRUEFERID, which the SELECT
            // writes as the alias PrueferID for A.ID. Bezeichnung and Eintragstyp follow it in the
            // select list. This sub-table is added after all parameters are declared.
            tableDescription.AddSubTable(new TableDescription("PRUEFER")
                {
                    AutoGenerateChangeSql = false,
                    RecordType = typeof(EVwAdrbuch),
                    FirstFieldName = "PRUEFERID",
                });

            // The flag is set only after both the parameters and the PRUEFER sub-table are in
            // place, as the last step before the descriptor is returned.
            tableDescription.ParameterCreated = true;
            return tableDescription;
        }
    }
}
