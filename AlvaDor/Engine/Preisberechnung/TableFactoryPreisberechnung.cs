/*
 * Builds the table descriptions used by the price calculation. The first is a one-row tariff price
 * lookup whose joined columns are split into five sub-records by column offset, and its RecordType
 * is RecordTarifPreis. The AUFTRAG and Arbeit tables generate their change SQL from legacy dataset
 * definitions. The last reads the BEZOBJEKTGEB option.
 */
using QuaneNo.Base;
using QuaneNo.Base.TablesEnhanced;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using ValreVio;
using TableFactory = QuaneNo.Base.TableFactory;

namespace AlvaDor.Engine.Preisberechnung
{
    public static class TableFactoryPreisberechnung
    {
        public static TableDescription GetTablePreise(DbInfo dbInfo)
        {
            // Reads the tariff, its price, its bundled tariff, that tariff's price at the same
            // class and date, and its account name as one flat row. The inner joins drop tariffs
            // with no price or no matching account. The mobile database compares Datum with
            // DATE('now'), and the other database compares it with the string 'now'. With ORDER BY
            // Datum DESC and Limit 1, only the newest price dated today or earlier is returned.
            var table = new TableDescription("TARIFPREISE")
            {
                SqlSelect = @"SELECT
                  T.ID, T.TarifNr, T.Name, T.NameRech, T.Name2, T.RechTextTyp, 
                  T.Firma, T.RechDruck, 
                  T.Kategorie, T.Aliquot, T.Quittierung, 
                  T.EinheitHL, T.EinheitNL,
                  T.Hauptzeit, T.Nebenzeit, T.Sonderzeit, T.Verbundtarif,
                  T.GRUPPENTEXT , T.Kontoname,
                  T1.Name ObjName, T1.NameRech ObjNameRech, T1.EinheitHL ObjeinheitHL, T1.EinheitNL ObjEinheitNL,
                  T1.Aliquot ObjAliquot,
                  P.Hauptbetrag, P.Nebenbetrag, P.Mindestbetrag, 
                  P.Zusatzbetrag, P.ObjektBetrag, P.Preis1, P.Preis2, P.Preis3, P.Preis4,
                  P.Einzelzuschlag, P.Grundgeschosse, P.Tariftyp, P.SortNr,
                  P.Datum, P.Preisklasse, P.Gesetzestext, P.GesetzesZusatz, 
                  P1.Grundgeschosse ObjGrundgeschosse, P1.Tariftyp ObjTariftyp,
                  P1.Hauptbetrag ObjHauptbetrag, P1.Nebenbetrag ObjNebenbetrag,
                  P1.Mindestbetrag ObjMindestbetrag, P1.Zusatzbetrag ObjZusatzbetrag, P1.ObjektBetrag ObjObjektBetrag,
                  P1.Preis1 ObjPreis1, P1.Preis2 ObjPreis2, P1.Preis3 ObjPreis3, P1.Preis4 ObjPreis4,
                  P1.Einzelzuschlag ObjEinzelzuschlag,
                  KN.Nummer KONTONR, KN.Bezeichnung KONTOBEZEICHNUNG, KN.UST_PROZ
                FROM Tarif T 
                JOIN TarifPreis P ON T.Tarifnr=P.Tarif
                LEFT JOIN Tarif T1 ON T.Verbundtarif=T1.tarifnr
                LEFT JOIN TarifPreis P1 ON T.Verbundtarif=P1.Tarif AND P1.Preisklasse=P.Preisklasse AND P1.Datum=P.Datum
                JOIN Kontoname KN ON T.Kontoname=KN.ID",
                SqlCondition = dbInfo.Mobile ? "WHERE T.TarifNr=@Tarif AND P.Preisklasse=@Preisklasse AND P.Datum<=DATE('now')"
                    :"WHERE T.TarifNr=@Tarif AND P.Preisklasse=@Preisklasse AND P.Datum<='now'",
                AutoGenerateChangeSql = false,
                SqlOrder="ORDER BY P.Datum DESC",
                RecordType = typeof(RecordTarifPreis),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                Limit = 1
            };
            // These parameters fill both placeholders in the condition; @Tarif is a fixed-length
            // string of 20.
            table.Parameters.Add(new SqlParameterData("@Tarif", System.Data.DbType.StringFixedLength, 20));
            table.Parameters.Add(new SqlParameterData("@Preisklasse", System.Data.DbType.Int16));

            // The sub-tables cut the flat row by column offset, counting the SELECT list from 0.
            // Columns 0 to 18 are the tariff, 19 to 23 the Obj-aliased bundled tariff, 24 to 40
            // the price, 41 to 52 the bundled price and 53 to 55 the account. Adding or moving a
            // selected column shifts every later offset.
            table.AddSubTable(new TableDescription("TARIF")
            {
                AutoGenerateChangeSql=false,
                RecordType = typeof(ETarif),
                FirstFieldIndex = 0
            });
            // Uses the same ETarif type as TARIF, and the OBJ prefix matches the Obj aliases from
            // column 19 on.
            table.AddSubTable(new TableDescription("OBJEKTTARIF")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(ETarif),
                FirstFieldIndex = 19,
                FieldPrefix = "OBJ"
            });
            table.AddSubTable(new TableDescription("TARIFPREIS")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(ETarifpreis),
                FirstFieldIndex = 24
            });
            table.AddSubTable(new TableDescription("OBJEKTTARIFPREIS")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(ETarifpreis),
                FirstFieldIndex = 41,
                FieldPrefix="OBJ"
            });
            table.AddSubTable(new TableDescription("KONTONAME")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(EKontoname),
                FirstFieldIndex = 53,
                FieldPrefix = "KONTO"
            });

            return table;
        }

        public static TableDescription GetTableAuftrag(DbInfo dbInfo)
        {
            // Change SQL is generated from the ValreVio AUFTRAG dataset definition, converted for
            // this database. No condition is set, so the select as given has no WHERE clause.
            var rcAuftrag = new TableDescription("AUFTRAG")
            {
                TableId = (short)Tabellen.Auftrag,
                SqlGenerator = TableFactoryLegacy.ConvertTable(dbInfo, ValreVio.TableFactory.GetDsTableAuftrag()),
                AutoGenerateChangeSql = true,
                SqlSelect = @"SELECT ID, OBJEKT, JAHR, PARTEIID, FIRMA, KUNDE, STATUS, TERMINID, ERLEDIGTID, RECHNUNGID, TEXT, FUSSTEXT, BEITEXT, SKONTO, ERTRAGSGRUPPE, AUFTRAGSNR, BELEGNR, TERMINTYP, ISBRUTTO, VONMONAT, BISMONAT, OBJGEBMONAT, BEZAHLT, KASSAKONTO
							 FROM AUFTRAG"
            };
            return rcAuftrag;
        }

        public static TableDescription GetTableArbeit(DbInfo dbInfo)
        {
            // Each work line is joined to its account to get the VAT percent, so the inner join
            // leaves out lines without a matching Kontoname. The condition A.ID=0 matches only a
            // row whose ID is 0.
            var rcArbeit = new TableDescription("Arbeit")
            {
                SqlSelect = @"SELECT A.ID, A.AUFTRAGID, A.LFDNR, A.TARIFTYP, A.TARIF, A.KBID, A.KEHRMONAT, A.EXTRA, A.EINHEITHL, A.BEZEICHNUNG, A.DETAILTEXT, A.RECHNUNGSTEXT, 
                                     A.STK, A.GM, A.ANZAHL, A.HLPREIS, A.NLPREIS, A.EKPREIS, A.EKNEBENPREIS, A.ZUSCHLAG, A.KEHRTAG, A.MITARBEITER, A.KONTONAME,
                                     KN.ID KTOID, KN.Ust_Proz KTOUST_PROZ
							FROM ARBEIT A
                            JOIN Kontoname KN ON A.Kontoname=KN.ID",
                SqlCondition = "WHERE A.ID=0",
                TableId = (short)Tabellen.Arbeit,
                SqlGenerator = TableFactoryLegacy.ConvertTable(dbInfo, TableFactory.GetDsTableArbeit()),
                RecordType = typeof(RecordArbeit),
                AutoGenerateChangeSql = true
            };
            // KTOID and KTOUST_PROZ are columns 23 and 24, after the ARBEIT columns 0 to 22.
            rcArbeit.AddSubTable(new TableDescription("KONTONAME")
            {
                AutoGenerateChangeSql = false,
                RecordType = typeof(EKontoname),
                FirstFieldIndex = 23,
                FieldPrefix="KTO"
            });

            return rcArbeit;
        }

        public static TableDescription GetPreisOptionen()
        {
            // Reads the Options row named BEZOBJEKTGEB, the same name held in OPTNAM_OBJEKTGEB.
            // Unlike the other tables, it sets no DbInfo or record type.
            var table = new TableDescription("PREISOPTIONEN")
            {
                SqlSelect = "SELECT * FROM Options",
                SqlCondition = "WHERE NAME='BEZOBJEKTGEB' "
            };
            return table;
        }
    }
}
