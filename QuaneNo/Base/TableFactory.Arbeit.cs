/*
 * Builds the column description of the ARBEIT table as a DsTable. Each column is one
 * RecordProperty with its name, SQL type, size, domain name, three flags and a final null. The
 * method reads no state, and every call creates a new table and new property objects, so a caller
 * may change its copy without affecting later calls. It is one builder of the partial TableFactory
 * class.
 */
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
	// Felder der Tabelle Arbeit nach den Feldern von DiArbeit
	public partial class TableFactory
	{
		public static DsTable GetDsTableArbeit()
		{
			DsTable table = new DsTable("ARBEIT");
			// ID is the only column whose first flag is true. ID and EXTRA are the only ones whose
			// second flag is false, and EXTRA, a single-character W$BOOL_F column, has all three
			// flags false.
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			table.Properties.Add(new RecordProperty("AUFTRAGID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("LFDNR", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("TARIFTYP", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("TARIF", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("KBID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("KEHRMONAT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("EXTRA", "char", 1, "W$BOOL_F", false, false, false, null));
			table.Properties.Add(new RecordProperty("EINHEITHL", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("DETAILTEXT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("RECHNUNGSTEXT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			// STK, GM, ANZAHL and ZUSCHLAG are declared numeric with size 4 in the W$FLOAT_N
			// domain. The four price columns below are double precision with size 8 in the
			// W$DOUBLE_N domain.
			table.Properties.Add(new RecordProperty("STK", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("GM", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("ANZAHL", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("HLPREIS", "double precision", 8, "W$DOUBLE_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("NLPREIS", "double precision", 8, "W$DOUBLE_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("EKPREIS", "double precision", 8, "W$DOUBLE_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("EKNEBENPREIS", "double precision", 8, "W$DOUBLE_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("ZUSCHLAG", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("KEHRTAG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("MITARBEITER", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			// KONTONAME is an integer column in the W$REFID domain, not a text column.
			table.Properties.Add(new RecordProperty("KONTONAME", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("ZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			return table;
		}
	}
}
