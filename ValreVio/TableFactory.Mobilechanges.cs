/*
 * Builds a new DsTable named MOBILECHANGES on each call, adding one RecordProperty per column in a
 * fixed order, and hands it to the caller.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
	// Felder der Tabelle Mobilechanges nach den Feldern von DiMobilechanges
	public partial class TableFactory
	{
		public static DsTable GetDsTableMobilechanges()
		{
			DsTable table = new DsTable("MOBILECHANGES");
			// ID is the only column with true in the fifth argument, the position where
			// EntityGenerator passes the primary-key flag.
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			table.Properties.Add(new RecordProperty("REFERENZID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("OBJEKT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("TABID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("DATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
			table.Properties.Add(new RecordProperty("STATE", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("MSG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("IDRANGE", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			// Only ID and QUITTIERT have false in the sixth argument, where EntityGenerator passes
			// true for columns that SQLite allows to be null.
			table.Properties.Add(new RecordProperty("QUITTIERT", "char", 1, "W$BOOL_F", false, false, false, null));
			return table;
		}
	}
}
