/*
 * Builds the column description of the KESAKESSELTYPEN table as a fresh DsTable. Each column is
 * one RecordProperty giving name, SQL type, size, domain name, three flags and a null. Nothing is
 * shared between calls, so each caller gets its own table and property objects.
 */
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
	// Felder der Tabelle Kesakesseltypen nach den Feldern von DiKesakesseltypen
	public partial class TableFactory
	{
		public static DsTable GetDsTableKesakesseltypen()
		{
			DsTable table = new DsTable("KESAKESSELTYPEN");
			// ID is the only column with the first flag true and the second flag false; every
			// other column here uses false, true, false.
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			table.Properties.Add(new RecordProperty("HERSTELLERID", "integer", 4, "W$REFID", false, true, false, null));
			// KATEGORIEID, VORRUECKLAUFID, BRENNSTOFFID and ERSTAUFNAHME are smallint, while
			// HERSTELLERID is an integer in the W$REFID domain.
			table.Properties.Add(new RecordProperty("KATEGORIEID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("VORRUECKLAUFID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("BRENNSTOFFID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("NENNWAERMELEISTUNG", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("UEBERUNTERDRUCK", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("ABGASTEMP", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("STANDWAND", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("ABGASSTUTZEN", "numeric", 4, "W$FLOAT_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("ERSTAUFNAHME", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("SONSTIGES", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("DATA", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			return table;
		}
	}
}
