/*
 * Builds the column description of VW_LEISTUNG as a DsTable. It adds one RecordProperty per column
 * to its Properties list, in the order written here. Each RecordProperty holds a column name, an
 * SQL type, a size, a domain name, three flags and a final null. The method keeps no state and
 * returns a new DsTable on every call, so a caller can change or trim the result without affecting
 * later calls.
 */
using System;
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
    public partial class TableFactory
    {
        /// <summary>
        /// Adds 48 columns. The fifth RecordProperty argument is false for every column and the
        /// eighth is always null, so only the name, type, size, domain and the sixth and seventh
        /// flags vary between columns.
        /// </summary>
        public static DsTable GetDsTableVwLeistung()
        {
            // The string passed here is the table name; every column below is attached to this one
            // instance.
            DsTable tableVwLeistung = new DsTable("VW_LEISTUNG");
            // KBID and ID both use the W$ID domain with integer size 4, so two columns of the same
            // shape identify rows.
            tableVwLeistung.Properties.Add(new RecordProperty("KBID", "integer", 4, "W$ID", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$JAHR", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("TARIF", "varchar", 20, "W$TARNR", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("KEHRUNG", "char", 12, "W$KEHRSCHEMA", false, false, false, null));
            // The sixth flag differs per column: it is true here but false for KBID, JAHR, TARIF
            // and KEHRUNG above. When adding a column, copy the flag from a column of the same
            // kind rather than from the neighbouring line.
            tableVwLeistung.Properties.Add(new RecordProperty("MITARBEITER", "varchar", 12, "W$GESELLE_12", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("PLANTAG", "varchar", 60, "", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("KEHRTAG", "varchar", 60, "", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("VERSUCHE", "varchar", 36, "", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("AKTIVIERT", "char", 1, "W$BOOL_T", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("KEHRINFO", "varchar", 12, "W$GESELLE_12", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("ROUTE", "integer", 4, "W$REFID", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("PLANMITARBEITER", "char", 1, "W$GESELLE_N", false, true, false, null));
            // ID is declared after twelve other columns, so code that reads Properties by position
            // will not find it first.
            tableVwLeistung.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("RAUCHFANG", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("FEUERSTAETTE", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("TARIFPLAN", "varchar", 20, "W$TARNR_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("KUNDE", "varchar", 10, "W$OBJNR", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("JAHRESMODUS", "smallint", 2, "W$JAHRESMODUS", false, false, false, null));
            // JAHRNEXT reuses the W$JAHR domain and the smallint size 2 of JAHR, so both year
            // columns share one shape.
            tableVwLeistung.Properties.Add(new RecordProperty("JAHRNEXT", "smallint", 2, "W$JAHR", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("JAHRESPLANKEHRUNG", "char", 12, "W$KEHRSCHEMA", false, false, false, null));
            // KEHRUNG, JAHRESPLANKEHRUNG and KEHRUNGPLAN all use char 12 with W$KEHRSCHEMA, so a
            // change to that width must be made on all three.
            tableVwLeistung.Properties.Add(new RecordProperty("KEHRUNGPLAN", "char", 12, "W$KEHRSCHEMA", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("PARTEIID", "integer", 4, "W$REFID", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("LFDNR", "smallint", 2, "W$LFDNR", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("ERSCHWERNIS", "varchar", 2, "", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("BRENNSTOFF", "varchar", 2, "", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("TEXT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            // STK and GM are numeric with size 4 under W$STK, while PAUSCHALE below is decimal
            // with size 8. Each size follows its type rather than one common width.
            tableVwLeistung.Properties.Add(new RecordProperty("STK", "numeric", 4, "W$STK", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("GM", "numeric", 4, "W$STK", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("PAUSCHALE", "decimal", 8, "W$CURRENCY_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("ZUSCHLAG", "numeric", 4, "W$PROZENT_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("GEBZUSCHLAG", "numeric", 4, "W$PROZENT_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 80, "W$TEXT80", false, true, false, null));
            // SORTFANG and SORTFEUER are the only columns with size 0, an empty domain and the
            // seventh flag set to true.
            tableVwLeistung.Properties.Add(new RecordProperty("SORTFANG", "char", 0, "", false, true, true, null));
            tableVwLeistung.Properties.Add(new RecordProperty("SORTFEUER", "char", 0, "", false, true, true, null));
            tableVwLeistung.Properties.Add(new RecordProperty("GELOESCHT", "char", 1, "W$BOOL_F", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("RECHNUNGSTEXT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("EXTRA", "char", 1, "W$BOOLX", false, true, false, null));
            // LETZTEKEHRUNG is the only timestamp column, with size 8.
            tableVwLeistung.Properties.Add(new RecordProperty("LETZTEKEHRUNG", "timestamp", 8, "W$DATUM", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("ABRSTATUS", "smallint", 2, "W$ABRSTATUS", false, false, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("GRUPPE", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("KURZTEXT", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("TEXTFELD1", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("TEXTFELD2", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("TEXTFELD3", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("ZUSATZINFO", "varchar", 12, "W$GESELLE_12", false, true, false, null));
            // ANMERKUNG is a text blob whose size is given as Int32.MaxValue instead of a fixed
            // width. Int32 comes from the System namespace, which is why that import is needed.
            tableVwLeistung.Properties.Add(new RecordProperty("ANMERKUNG", "blob sub_type 1", Int32.MaxValue, "", false, true, false, null));
            tableVwLeistung.Properties.Add(new RecordProperty("VERBERGEN", "char", 1, "W$BOOLX", false, true, false, null));
            return tableVwLeistung;
        }
    }
}
