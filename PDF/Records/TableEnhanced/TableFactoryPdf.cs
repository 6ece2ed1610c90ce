/*
 * Builds the table descriptions the form parser reads and writes: record tables of one object,
 * filtered by @Objekt, and selection lists with their own parameters. Most record tables come from
 * Tabelle, which selects every field of a table description in property order and enables
 * generated change SQL. The others use a handwritten select through Lesen and take write commands
 * from another description through Schreiben. Sub-tables read their columns from FirstFieldIndex
 * on, so the column order of each select must match those indexes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALVORO.Engine;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using QuaneNo.Base;
using QuaneNo.Base.TablesEnhanced;
using QuaneNo.Records.Anlage.TableEnhanced;
using ValreVio;
using Base = QuaneNo.Base.TableFactory;
using Legacy = ValreVio.TableFactory;

namespace PDF.Records.TableEnhanced
{
    /// <summary>
    /// Tabellen der Befunde: die Datensätze eines Objekts, die der Parser mit seinen Datensatzgruppen liest und
    /// zurückschreibt (den Parameter @Objekt setzt das Datenmodul aus der Haupttabelle des Befundes), und die
    /// Auswahllisten, aus denen der Benutzer vor dem Befüllen wählt (SelectorDataObjekt).
    /// Die Felder jeder Tabelle sind die ihrer Tabellenbeschreibung (DsTable), die auch das Schreiben übernimmt;
    /// Person, Adresse und Ort eines Datensatzes kommen als Unterdatensätze SPERSON, SADRESSE und SORT mit.
    /// </summary>
    public static class TableFactoryPdf
    {
        /// <summary>
        /// The INHALT columns start after this list. Its 20 comma-separated entries give
        /// FirstFieldIndex 20, so every entry must stay a single column without inner commas.
        /// </summary>
        private const string MangelFelder = @"SELECT X.ID, X.OBJEKT, X.PARTEIID, X.MANGELID, X.NUMMER, X.LFDNR, X.TEXT, X.ZUSATZ, X.BEANSTANDUNG,
                X.ERSTELLDATUM, X.WARNDATUM, X.BEHEBUNGSDATUM, X.LEBENSGEFAHR, X.STATUS, X.ERLEDIGTID, X.TERMINID, X.TABELLE, X.DATENSATZ,
                X.ERFASSUNG, X.STRINGFELD";

        #region Datensätze des Objekts

        public static TableDescription GetTableObj(DbInfo dbInfo)
        {
            // The object row itself, with the resident's person joined through BEWOHNER.
            var table = MitPerson(Tabelle("OBJEKT", Base.GetDsTableObjekt(), typeof(PObjekt), dbInfo, "WHERE X.NUMMER=@Objekt"), "X.BEWOHNER");
            table.TableId = 1048;
            return table;
        }

        /// <summary>der Kunde des Objekts; geschrieben wird seine Person (die Felder des Kunden pflegt das Büro)</summary>
        public static TableDescription GetTableKunde(DbInfo dbInfo)
        {
            // The customer row is found through the object's KUNDE column. Lesen adds @Objekt
            // because the subquery contains it.
            return MitPerson(Lesen("KUNDE", "SELECT X.ID, X.NUMMER, X.PERSON, X.ZAHLUNGSART, X.RABATT, X.SALDO, X.MANDATID, X.UIDNR, X.STEUERNR, X.SUCHCODE FROM KUNDE X",
                typeof(PKunde), dbInfo, "WHERE X.NUMMER=(SELECT O.KUNDE FROM OBJEKT O WHERE O.NUMMER=@Objekt)"), "X.PERSON");
        }

        public static TableDescription GetTableObjPartei(DbInfo dbInfo)
        {
            var table = MitPerson(Tabelle("PARTEI", Base.GetDsTablePartei(), typeof(PPartei), dbInfo, "WHERE X.OBJEKT=@Objekt"), "X.PERSON");
            table.SqlOrder = "ORDER BY X.LFDNR";
            return table;
        }

        public static TableDescription GetTableAdressbuch(DbInfo dbInfo)
        {
            // There is no condition, so no @Objekt parameter is added and every row is read.
            var table = MitPerson(Tabelle("ADRESSBUCH", Base.GetDsTableAdressbuch(), typeof(PAdressbuch), dbInfo, null), "X.PERSON");
            table.SqlOrder = "ORDER BY X.BEZEICHNUNG";
            return table;
        }

        public static TableDescription GetTableObjGebaeude(DbInfo dbInfo)
        {
            // Buildings are filtered by OBJEKTNR, not OBJEKT.
            return Tabelle("GEBAEUDE", Legacy.GetDsTableGebaeude(), typeof(PGebaeude), dbInfo, "WHERE X.OBJEKTNR=@Objekt");
        }

        public static TableDescription GetTableObjStockwerk(DbInfo dbInfo)
        {
            // Floors have no object column of their own; they are filtered through the buildings
            // of the object.
            var table = Tabelle("STOCKWERK", Base.GetDsTableStockwerk(), typeof(PStockwerk), dbInfo,
                "WHERE X.GEBAEUDEID IN (SELECT G.ID FROM GEBAEUDE G WHERE G.OBJEKTNR=@Objekt)");
            table.SqlOrder = "ORDER BY X.LFDNR";
            return table;
        }

        public static TableDescription GetTableObjRauchfanggruppe(DbInfo dbInfo)
        {
            return Tabelle("RAUCHFANGGRUPPE", Base.GetDsTableRauchfanggruppe(), typeof(PRauchfanggruppe), dbInfo,
                "WHERE X.GEBAEUDEID IN (SELECT G.ID FROM GEBAEUDE G WHERE G.OBJEKTNR=@Objekt)");
        }

        public static TableDescription GetTableObjFang(DbInfo dbInfo)
        {
            var table = Tabelle("RAUCHFANG", Base.GetDsTableRauchfang(), typeof(PRauchfang), dbInfo, "WHERE X.OBJEKT=@Objekt");
            table.SqlOrder = "ORDER BY X.BEZEICHNUNG";
            return table;
        }

        /// <summary>die Feuerstätten des Objekts, jede mit ihren Messungen (Detailtabelle MESSUNGEN)</summary>
        public static TableDescription GetTableObjFeuer(DbInfo dbInfo)
        {
            var table = Tabelle("FEUERSTAETTE", Legacy.GetDsTableFeuerstaette(), typeof(PFeuerstaette), dbInfo, "WHERE X.OBJEKT=@Objekt");
            table.SqlOrder = "ORDER BY X.BEZEICHNUNG";
            table.TableId = (short)TableIDs.T_FEUERSTAETTE;
            table.AddDetailTable(TableFactoryAnlage.GetTableMessung(dbInfo));
            return table;
        }

        public static TableDescription GetTableObjEmission(DbInfo dbInfo)
        {
            var table = Tabelle("EMISSION", Legacy.GetDsTableEmission(), typeof(PEmission), dbInfo, "WHERE X.OBJEKT=@Objekt");
            // Newest first.
            table.SqlOrder = "ORDER BY X.DATUM DESC";
            table.TableId = (short)TableIDs.T_EMISSION;
            return table;
        }

        /// <summary>die Aufgaben des Objekts, jede mit ihren erledigten Terminen (Detailtabelle TERMINERLEDIGT)</summary>
        public static TableDescription GetTableObjAufgaben(DbInfo dbInfo)
        {
            // Reads all columns with SELECT X.*. The write commands and table id come from the
            // task description.
            var evidenzen = new TablesEvidenzen(dbInfo);
            var table = Schreiben(Lesen("AUFGABEN", "SELECT X.* FROM AUFGABEN X", typeof(PAufgaben), dbInfo, "WHERE X.OBJEKT=@Objekt"),
                evidenzen.GetTableDescription("AUFGABEN"));
            // The detail rows are filtered by the object and by @Id. Lesen adds only @Objekt, so
            // @Id is added by hand as Int32.
            var erledigt = Lesen("TERMINERLEDIGT", "SELECT X.* FROM TERMINERLEDIGT X", typeof(PTerminErledigt), dbInfo,
                "WHERE X.OBJEKT=@Objekt AND X.REFERENZID=@Id");
            erledigt.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            // Schreiben skips parameters whose names already exist, so @Objekt and @Id keep their
            // definitions from here.
            table.AddDetailTable(Schreiben(erledigt, evidenzen.GetTableDescription("TERMINERLEDIGT")));
            return table;
        }

        public static TableDescription GetTableObjErledigt(DbInfo dbInfo)
        {
            var table = Schreiben(Lesen("TERMINERLEDIGT", "SELECT X.* FROM TERMINERLEDIGT X", typeof(PTerminErledigt), dbInfo, "WHERE X.OBJEKT=@Objekt"),
                new TablesEvidenzen(dbInfo).GetTableDescription("TERMINERLEDIGT"));
            table.SqlOrder = "ORDER BY X.DATUM DESC";
            return table;
        }

        public static TableDescription GetTableObjTermin(DbInfo dbInfo)
        {
            var table = Tabelle("TERMIN", Base.GetDsTableTermin(), typeof(PTermin), dbInfo, "WHERE X.OBJEKT=@Objekt");
            table.SqlOrder = "ORDER BY X.DATUM";
            table.TableId = 1073;
            return table;
        }

        /// <summary>die Mängel des Objekts, jeder mit seinem Inhalt aus dem Mängelkatalog (Unterdatensatz INHALT)</summary>
        public static TableDescription GetTableObjMangel(DbInfo dbInfo)
        {
            var inhalt = Legacy.GetDsTableMangelinhalt();
            // The LEFT JOIN keeps defects without a catalog entry; their INHALT columns are then
            // null.
            var table = Lesen("MANGEL", MangelFelder + ", " + Felder("I", inhalt) + " FROM MANGEL X LEFT JOIN MANGELINHALT I ON I.ID=X.MANGELID",
                typeof(PMangel), dbInfo, "WHERE X.OBJEKT=@Objekt");
            table.SqlOrder = "ORDER BY X.LFDNR";
            // INHALT reads from column 20 on. It has no generated change SQL, so catalog data is
            // not written back from here.
            table.AddSubTable(new TableDescription("INHALT")
            {
                RecordType = typeof(EMangelinhalt),
                FirstFieldIndex = MangelFelder.Split(',').Length,
                AutoGenerateChangeSql = false,
                DbInfo = dbInfo
            });
            // Applied last, so the table name, table id and write commands come from the defect
            // description.
            return Schreiben(table, new TablesEvidenzen(dbInfo).GetTableDescription("MANGEL"));
        }

        public static TableDescription GetTableObjLeistung(DbInfo dbInfo)
        {
            // Reads the service view for one year. @Jahr is added as Int16, and @Objekt comes from
            // Lesen.
            var table = Tabelle("VW_LEISTUNG", Base.GetDsTableVwLeistung(), typeof(PLeistung), dbInfo, "WHERE X.OBJEKT=@Objekt AND X.JAHR=@Jahr");
            table.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            table.SqlOrder = "ORDER BY X.LFDNR";
            return table;
        }

        public static TableDescription GetTableFirma(DbInfo dbInfo)
        {
            var table = MitPerson(Tabelle("FIRMA", Legacy.GetDsTableFirma(), typeof(PFirma), dbInfo, null), "X.PERSON");
            table.SqlOrder = "ORDER BY X.ID";
            return table;
        }

        public static TableDescription GetTableEingabe(DbInfo dbInfo)
        {
            var table = Tabelle("EINGABE", Base.GetDsTableEingabe(), typeof(PEingabe), dbInfo, null);
            table.SqlOrder = "ORDER BY X.TYP, X.WERT";
            return table;
        }

        public static TableDescription GetTableMitarbeiter(DbInfo dbInfo)
        {
            var table = MitPerson(Tabelle("MITARBEITER", Legacy.GetDsTableMitarbeiter(), typeof(PMitarbeiter), dbInfo, null), "X.PERSON");
            table.SqlOrder = "ORDER BY X.BEZEICHNUNG";
            return table;
        }

        public static TableDescription GetTableObjMangelinhalt(DbInfo dbInfo)
        {
            var table = Tabelle("MANGELINHALT", Legacy.GetDsTableMangelinhalt(), typeof(PMangelinhalt), dbInfo, null);
            table.SqlOrder = "ORDER BY X.SORTNR, X.NUMMER";
            return table;
        }

        public static TableDescription GetTableObjMessgeraet(DbInfo dbInfo)
        {
            // Only active devices, with no object filter or parameter.
            return Tabelle("MESSGERAET", Legacy.GetDsTableMessgeraet(), typeof(PMessgeraet), dbInfo, "WHERE X.AKTIV='J'");
        }

        public static TableDescription GetTableObjSketch(DbInfo dbInfo)
        {
            return Tabelle("SKETCH", Base.GetDsTableSketch(), typeof(PSketch), dbInfo, "WHERE X.OBJEKTNR=@Objekt");
        }

        #endregion

        #region Auswahllisten

        public static TableDescription GetObjekteSelection(DbInfo dbInfo)
        {
            // TITELNAME joins title, first name and name with spaces, then trims. With no title,
            // first name A and name B it gives " A B", trimmed to "A B". A missing middle part
            // leaves a double space. Lesen adds no parameter for @NUMMER, so it is added below.
            var table = Auswahl("OBJEKT", @"SELECT X.ID, X.NUMMER, TRIM(COALESCE(P.TITEL,'') || ' ' || COALESCE(P.VORNAME,'') || ' ' || COALESCE(P.NAME1,'')) TITELNAME,
                    TRIM(COALESCE(A.STRASSE,'') || ' ' || COALESCE(P.HNR,'')) ADRESSE, O.PLZ
                FROM OBJEKT X
                LEFT JOIN PERSON P ON P.ID=X.BEWOHNER
                LEFT JOIN ADRESSE A ON A.ID=P.ADRESSE
                LEFT JOIN ORT O ON O.ID=A.ORT", typeof(DGObjekt), dbInfo, "WHERE X.NUMMER LIKE @NUMMER", "ORDER BY X.NUMMER");
            table.Parameters.Add(new SqlParameterData("@NUMMER", DbType.String));
            return table;
        }

        public static TableDescription GetJahresobjekteSelection(DbInfo dbInfo)
        {
            // The COALESCE calls let rows with a null name or address match a pattern such as '%';
            // without them, NULL LIKE '%' would exclude those rows.
            var table = Auswahl("JAHRESOBJEKTE", "SELECT X.ID, X.NUMMER, X.TITELNAME, X.ADRESSE, X.PLZ FROM JAHRESOBJEKTE X", typeof(DGObjekt), dbInfo,
                "WHERE X.JAHR=@JAHR AND X.NUMMER LIKE @NUMMER AND COALESCE(X.TITELNAME,'') LIKE @TITELNAME AND COALESCE(X.ADRESSE,'') LIKE @ADRESSE",
                "ORDER BY X.NUMMER");
            table.Parameters.Add(new SqlParameterData("@NUMMER", DbType.String));
            table.Parameters.Add(new SqlParameterData("@TITELNAME", DbType.String));
            table.Parameters.Add(new SqlParameterData("@ADRESSE", DbType.String));
            table.Parameters.Add(new SqlParameterData("@JAHR", DbType.Int16));
            return table;
        }

        /// <summary>die Feuerstätten einer Partei</summary>
        public static TableDescription GetFeuerstaetteSelectionFromPartei(DbInfo dbInfo)
        {
            // The party variant filters by an Int32 party id; the object variants use a String
            // object number.
            return FeuerstaettenAuswahl(dbInfo, "WHERE X.PARTEIID=@PARTEIID", "@PARTEIID", DbType.Int32);
        }

        /// <summary>die Feuerstätten des ganzen Objekts mit allen Parteien</summary>
        public static TableDescription GetFeuerstaetteFromAll(DbInfo dbInfo)
        {
            return FeuerstaettenAuswahl(dbInfo, "WHERE X.OBJEKT=@OBJEKT", "@OBJEKT", DbType.String);
        }

        /// <summary>die Feuerstätten des Hauses, die keiner Partei gehören</summary>
        public static TableDescription GetFeuerstaetteFromObjekt(DbInfo dbInfo)
        {
            // COALESCE(X.PARTEIID,0)<=0 selects fire sites with a null, zero or negative party id.
            return FeuerstaettenAuswahl(dbInfo, "WHERE X.OBJEKT=@OBJEKT AND COALESCE(X.PARTEIID,0)<=0", "@OBJEKT", DbType.String);
        }

        public static TableDescription GetRauchfaengeFromAll(DbInfo dbInfo)
        {
            return RauchfangAuswahl(dbInfo, "WHERE X.OBJEKT=@OBJEKT", "@OBJEKT", DbType.String);
        }

        public static TableDescription GetRauchfaengeFromObjekt(DbInfo dbInfo)
        {
            return RauchfangAuswahl(dbInfo, "WHERE X.OBJEKT=@OBJEKT AND COALESCE(X.PARTEIID,0)<=0", "@OBJEKT", DbType.String);
        }

        public static TableDescription GetRauchfaengeFromPartei(DbInfo dbInfo)
        {
            return RauchfangAuswahl(dbInfo, "WHERE X.PARTEIID=@PARTEIID", "@PARTEIID", DbType.Int32);
        }

        /// <summary>die Leistungen des Objekts im Jahr, deren Tarif das Formular verlangt</summary>
        public static TableDescription GetLeistungenFromObjekt(DbInfo dbInfo)
        {
            // KBID is returned as ID. The inner join drops services without a tariff. Only the
            // column side is upper-cased, so @FORMULAR must be upper case to match.
            var table = Auswahl("LEISTUNG", @"SELECT X.KBID ID, X.OBJEKT, X.BEZEICHNUNG, X.TARIF, X.KEHRUNG
                FROM LEISTUNG X
                JOIN TARIF T ON T.TARIFNR=X.TARIF", typeof(DGLeistung), dbInfo,
                "WHERE X.OBJEKT=@OBJEKT AND X.JAHR=@JAHR AND UPPER(T.FORMULAR) LIKE @FORMULAR", "ORDER BY X.LFDNR");
            table.Parameters.Add(new SqlParameterData("@OBJEKT", DbType.String));
            table.Parameters.Add(new SqlParameterData("@JAHR", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@FORMULAR", DbType.String));
            return table;
        }

        public static TableDescription GetParteienSelection(DbInfo dbInfo)
        {
            var table = Auswahl("PARTEI", @"SELECT X.ID, X.ID OBJEKT, X.GESCHOSS, X.WGSNR,
                    TRIM(COALESCE(P.TITEL,'') || ' ' || COALESCE(P.VORNAME,'') || ' ' || COALESCE(P.NAME1,'')) NAME
                FROM PARTEI X
                LEFT JOIN PERSON P ON P.ID=X.PERSON", typeof(DGPartei), dbInfo, "WHERE X.OBJEKT=@OBJEKT", "ORDER BY X.LFDNR");
            table.Parameters.Add(new SqlParameterData("@OBJEKT", DbType.String));
            return table;
        }

        public static TableDescription GetTerminErledigtFromAll(DbInfo dbInfo)
        {
            return ErledigtAuswahl(dbInfo, "WHERE X.OBJEKT=@OBJEKT", "@OBJEKT", DbType.String);
        }

        public static TableDescription GetTerminErledigtFromObjekt(DbInfo dbInfo)
        {
            return ErledigtAuswahl(dbInfo, "WHERE X.OBJEKT=@OBJEKT AND COALESCE(X.PARTEIID,0)<=0", "@OBJEKT", DbType.String);
        }

        public static TableDescription GetTerminErledigtFromPartei(DbInfo dbInfo)
        {
            return ErledigtAuswahl(dbInfo, "WHERE X.PARTEIID=@PARTEIID", "@PARTEIID", DbType.Int32);
        }

        #endregion

        #region Hilfen

        /// <summary>eine Tabelle mit den Feldern ihrer Tabellenbeschreibung, die auch ihre Änderungen schreibt</summary>
        private static TableDescription Tabelle(string name, DsTable dsTable, Type recordType, DbInfo dbInfo, string condition)
        {
            // For a description TERMIN with properties Id and Datum, the select reads SELECT X.ID,
            // X.DATUM FROM TERMIN X. The generator converted from the description writes the
            // changes.
            var generator = TableFactoryLegacy.ConvertTable(dbInfo, dsTable);
            var table = Lesen(name, "SELECT " + Felder("X", dsTable) + " FROM " + dsTable.Name.ToUpper() + " X", recordType, dbInfo, condition);
            table.Tablename = dsTable.Name.ToUpper();
            table.SqlGenerator = generator;
            table.AutoGenerateChangeSql = true;
            return table;
        }

        private static TableDescription Lesen(string name, string select, Type recordType, DbInfo dbInfo, string condition)
        {
            // Defaults: primary key ID, fields from column 0, and no generated change SQL.
            var table = new TableDescription(name)
            {
                SqlSelect = select,
                SqlCondition = condition,
                RecordType = recordType,
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                PrimaryKey = "ID",
                AutoGenerateChangeSql = false
            };
            // The test is case-sensitive, so only the exact text "@Objekt" adds the String
            // parameter of length 10; "@OBJEKT" in the selection lists does not. A null condition
            // adds nothing.
            if (condition?.Contains("@Objekt") == true)
                table.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            return table;
        }

        /// <summary>die Befehle zum Schreiben übernimmt die Tabelle aus der Beschreibung der Datenmodule</summary>
        private static TableDescription Schreiben(TableDescription table, TableDescription commands)
        {
            // Name and id are overwritten; execute statements are appended.
            table.Tablename = commands.Tablename;
            table.TableId = commands.TableId;
            table.SqlExecute.AddRange(commands.SqlExecute);
            foreach (var parameter in commands.Parameters.Where(p => table.Parameters.All(q => !q.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase))))
                table.Parameters.Add(parameter);
            return table;
        }

        /// <summary>
        /// Person, Adresse und Ort der Person personField als Unterdatensätze SPERSON, SADRESSE und SORT; ihre Felder
        /// folgen den aufgezählten Feldern der Tabelle
        /// </summary>
        private static TableDescription MitPerson(TableDescription table, string personField)
        {
            var felder = new List<string>();
            var joins = new List<string>();
            // The first " FROM " must be the outer one, so the column list must hold no subquery.
            // Its comma count gives the first sub-table column: a select with 10 columns puts
            // SPERSON at 10, SADRESSE at 10 plus the person field count, and SORT after that.
            var from = table.SqlSelect.IndexOf(" FROM ", StringComparison.Ordinal);
            var index = table.SqlSelect.Substring(0, from).Split(',').Length;
            foreach (var (name, dsTable, recordType, alias, join) in new[]
            {
                ("SPERSON", Base.GetDsTablePerson(), typeof(EPerson), "SP", "SP.ID=" + personField),
                ("SADRESSE", Base.GetDsTableAdresse(), typeof(EAdresse), "SA", "SA.ID=SP.ADRESSE"),
                ("SORT", Base.GetDsTableOrt(), typeof(EOrt), "SO", "SO.ID=SA.ORT")
            })
            {
                // Each sub-table is built through Tabelle, so person, address and place get their
                // own generated change SQL.
                var sub = Tabelle(name, dsTable, recordType, table.DbInfo, null);
                sub.FirstFieldIndex = index;
                table.AddSubTable(sub);
                felder.Add(Felder(alias, dsTable));
                joins.Add(" LEFT JOIN " + dsTable.Name.ToUpper() + " " + alias + " ON " + join);
                index += dsTable.Properties.Count;
            }
            // Sub-table columns are inserted before FROM, and the LEFT JOINs are appended to the
            // end of the select, so rows without a person are still read.
            table.SqlSelect = table.SqlSelect.Substring(0, from) + ", " + string.Join(", ", felder) + table.SqlSelect.Substring(from) + string.Concat(joins);
            return table;
        }

        private static string Felder(string alias, DsTable dsTable)
        {
            // Columns keep the description's property order, upper-cased and prefixed with the
            // alias.
            return string.Join(", ", dsTable.Properties.Select(p => alias + "." + p.SqlFieldName.ToUpper()));
        }

        private static TableDescription Auswahl(string name, string select, Type recordType, DbInfo dbInfo, string condition, string order)
        {
            var table = Lesen(name, select, recordType, dbInfo, condition);
            table.SqlOrder = order;
            return table;
        }

        private static TableDescription FeuerstaettenAuswahl(DbInfo dbInfo, string condition, string parameter, DbType type)
        {
            // W_TYPE and NENNLEISTUNG_MAX are returned as KESSELTYP and NENNLEISTUNGMAX.
            var table = Auswahl("FEUERSTAETTE", @"SELECT X.ID, X.OBJEKT, X.PARTEIID, X.BEZEICHNUNG, X.BRENNSTOFFART, X.TYPBEZEICHNUNG,
                    X.KESSELHERSTELLER, X.W_TYPE KESSELTYP, X.NENNLEISTUNG_MAX NENNLEISTUNGMAX
                FROM FEUERSTAETTE X", typeof(DGFeuerstaette), dbInfo, condition, "ORDER BY X.BEZEICHNUNG");
            table.Parameters.Add(new SqlParameterData(parameter, type));
            return table;
        }

        private static TableDescription RauchfangAuswahl(DbInfo dbInfo, string condition, string parameter, DbType type)
        {
            var table = Auswahl("RAUCHFANG", "SELECT X.ID, X.OBJEKT, X.BEZEICHNUNG, X.TYPBEZEICHNUNG FROM RAUCHFANG X", typeof(DGRauchfang), dbInfo,
                condition, "ORDER BY X.BEZEICHNUNG");
            table.Parameters.Add(new SqlParameterData(parameter, type));
            return table;
        }

        private static TableDescription ErledigtAuswahl(DbInfo dbInfo, string condition, string parameter, DbType type)
        {
            // BEZEICHNUNG is UTEXT, or BEMERKUNG when UTEXT is null.
            var table = Auswahl("TERMINERLEDIGT", @"SELECT X.ID, X.OBJEKT, X.DATUM, X.TERMINTYP, COALESCE(X.UTEXT, X.BEMERKUNG) BEZEICHNUNG
                FROM TERMINERLEDIGT X", typeof(DGTerminErledigt), dbInfo, condition, "ORDER BY X.DATUM DESC");
            table.Parameters.Add(new SqlParameterData(parameter, type));
            return table;
        }

        #endregion
    }
}
