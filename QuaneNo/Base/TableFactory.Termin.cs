/*
 * Builds the column description of the TERMIN table as a fresh DsTable holding one RecordProperty
 * per column. Each entry carries name, SQL type, size, domain name, three flags and a null. The
 * method reads no state and every call creates new objects, so callers can alter the returned
 * table freely. The table has 32 columns.
 */
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
	// Felder der Tabelle Termin nach den Feldern von DiTermin
	public partial class TableFactory
	{
		public static DsTable GetDsTableTermin()
		{
			DsTable table = new DsTable("TERMIN");
			// ID is the only column whose first flag is true. ID and HK are the only ones whose
			// second flag is false.
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			// Three columns hold timestamps with size 8 in the W$DATUM domain: DATUM, BASISDATUM
			// and DATUMALT.
			table.Properties.Add(new RecordProperty("DATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
			table.Properties.Add(new RecordProperty("OBJEKT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			// HK is a one-character column in the W$BOOL_F domain with all three flags false.
			table.Properties.Add(new RecordProperty("HK", "char", 1, "W$BOOL_F", false, false, false, null));
			table.Properties.Add(new RecordProperty("MITARBEITER", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("MONAT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("STERN", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("TERMINTYP", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("PFLICHTTERMIN", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("TEXT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("BASISDATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
			table.Properties.Add(new RecordProperty("PERIODE", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			// ZEIT, VONZEIT and BISZEIT are smallint columns, so any value stored in them must fit
			// the smallint range of -32768 to 32767.
			table.Properties.Add(new RecordProperty("ZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			// REFERENZID, ERLEDIGTID, PARTEIID, LASTCHANGEID, RECHID, PDFID and AUFGABENID all use
			// integer with size 4 in the W$REFID domain. REFERENZ is a separate varchar column.
			table.Properties.Add(new RecordProperty("REFERENZID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("VONZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("BISZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("ERLEDIGTID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("DRINGLICHKEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("PARTEIID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			// STRINGFELD, like the other text columns, is varchar with size 255 in the W$TEXTLARGE
			// domain.
			table.Properties.Add(new RecordProperty("STRINGFELD", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("RECHID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("REMINDER", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("RECHSTAT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("ARCHIVID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("PDFID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("REFERENZ", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("AUFGABENID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("DATUMALT", "timestamp", 8, "W$DATUM", false, true, false, null));
			table.Properties.Add(new RecordProperty("DRUCKZAEHLER", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			return table;
		}
	}
}
