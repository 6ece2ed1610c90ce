/*
 * Adjusts table descriptions to the connected database described by a DbInfo. There are two
 * ConvertTable overloads, one for TableDescription and one for DsTable. Each matches the
 * upper-cased table name, sets a fixed TableId for known tables and removes columns based on
 * DbInfo.Mobile or on DbVersion being below 22101. Every path changes the passed object in place
 * and returns that same instance. Calling a conversion twice on one object therefore repeats the
 * removals on an already trimmed table.
 */
using System;
using MeldaVex.DBConnection;

namespace QuaneNo.Base.TablesEnhanced
{
    public class TableFactoryLegacy
    {
        /// <summary>
        /// Only ANWENDER has fields removed in this overload; the other known names just get a
        /// TableId. For example, a table named "auftrag" matches AUFTRAG through ToUpper and comes
        /// back with TableId 86 and its fields untouched.
        /// </summary>
        public static MeldaVex.DBConnection.TableDescription ConvertTable(DbInfo dbVersion, TableDescription table)
        {
            switch (table.Tablename.ToUpper())
            {
                case "MOBILECHANGES":
                    table.TableId = 80;
                    return table;
                case "ERSCHWERNIS":
                    table.TableId = 22;
                    return table;
                case "AUFTRAG":
                    table.TableId = 86;
                    return table;
                case "ARBEIT":
                    table.TableId = 87;
                    return table;
                // ANWENDER gets no TableId here, only the version-based field removal.
                case "ANWENDER":
                    return GetTableAnwender(dbVersion, table);
                default:
                    return table;
            }
        }
        /// <summary>
        /// LASTCHANGEID is removed before the name switch, so on a mobile database it goes from
        /// every DsTable, including unknown ones that fall to the default case.
        /// </summary>
        public static ISqlGenerator ConvertTable(DbInfo dbVersion, DsTable table)
        {
            if (dbVersion.Mobile)
            {
                table.RemoveField("LASTCHANGEID");
            }
            switch (table.Name.ToUpper())
            {
                case "ORT":
                    table.TableId = 54;
                    // For ORT, ADRESSE, PARTEI and ADRESSBUCH, ConvertDsTable removes fields only
                    // when Mobile is true. Skipping it on non-mobile databases gives the same
                    // result as calling it.
                    return dbVersion.Mobile ? ConvertDsTable(dbVersion, table) : table;
                case "ADRESSE":
                    table.TableId = 2;
                    return dbVersion.Mobile ? ConvertDsTable(dbVersion, table) : table;
                case "PARTEI":
                    table.TableId = 56;
                    return dbVersion.Mobile ? ConvertDsTable(dbVersion, table) : table;
                case "ADRESSBUCH":
                    table.TableId = 1;
                    return dbVersion.Mobile ? ConvertDsTable(dbVersion, table) : table;
                case "MOBILECHANGES":
                    table.TableId = 80;
                    // MOBILECHANGES, AUFTRAG and ARBEIT reach the default case of ConvertDsTable
                    // and return with only the TableId changed. ERSCHWERNIS and ANWENDER are
                    // trimmed there by DbVersion.
                    return ConvertDsTable(dbVersion, table);
                case "ERSCHWERNIS":
                    table.TableId = 22;
                    return ConvertDsTable(dbVersion, table);
                case "AUFTRAG":
                    table.TableId = 86;
                    return ConvertDsTable(dbVersion, table);
                case "ARBEIT":
                    table.TableId = 87;
                    return ConvertDsTable(dbVersion, table);
                // As in the other overload, ANWENDER keeps whatever TableId it already had.
                case "ANWENDER":
                    return ConvertDsTable(dbVersion, table);
                // PERSON gets TableId 57 but never passes through ConvertDsTable, so on mobile
                // only LASTCHANGEID is removed.
                case "PERSON":
                    table.TableId = 57;
                    return table;
                default:
                    return table;
            }
        }
        private static TableDescription GetTableAnwender(DbInfo dbVersion, TableDescription table)
        {
            // Removes the same three fields as the ANWENDER case of ConvertDsTable, so a change to
            // the threshold or to the field list must be made in both places. With DbVersion 22100
            // the fields are dropped; with 22101 they are kept.
            if (dbVersion.DbVersion < 22101)
            {
                table.RemoveField("KASSAKONTO");
                table.RemoveField("AUFTRAGLFDNR");
                table.RemoveField("NR");
            }
            return table;
        }
        /// <summary>
        /// Called only from ConvertTable after it has set the TableId and, on mobile, removed
        /// LASTCHANGEID; this method never changes the TableId.
        /// </summary>
        private static ISqlGenerator ConvertDsTable(DbInfo dbVersion, DsTable dsTable)
        {
            switch (dsTable.Name.ToUpper())
            {
                case "ADRESSE":
                    // The Mobile check is repeated here even though ConvertTable already applies
                    // it before calling for these four names.
                    if (dbVersion.Mobile)
                    {
                        dsTable.RemoveField("GEBIET");
                        dsTable.RemoveField("GEMEINDENR");
                        dsTable.RemoveField("STRASSENKENNZIFFER");
                    }
                    return dsTable;
                case "ORT":
                    if (dbVersion.Mobile)
                    {
                        dsTable.RemoveField("ORTKENNZIFFER");
                    }
                    return dsTable;
                case "ADRESSBUCH":
                    if (dbVersion.Mobile)
                    {
                        dsTable.RemoveField("PERSONHISTORYID");
                    }
                    return dsTable;
                case "PARTEI":
                    if (dbVersion.Mobile)
                    {
                        dsTable.RemoveField("SORTWGSNR");
                        dsTable.RemoveField("OUTLOOKID");
                        dsTable.RemoveField("GWZ1");
                        dsTable.RemoveField("GWZ2");
                        dsTable.RemoveField("GWZ3");
                        dsTable.RemoveField("PARTEINAMEAUFRECHNUNG");
                    }
                    return dsTable;
                case "ANWENDER":
                    if (dbVersion.DbVersion < 22101)
                    {
                        dsTable.RemoveField("KASSAKONTO");
                        dsTable.RemoveField("AUFTRAGLFDNR");
                        dsTable.RemoveField("NR");
                    }
                    return dsTable;
                case "ERSCHWERNIS":
                    // ERSCHWERNIS loses BETRAG and ZUSCHLAG below version 22101 whether or not the
                    // database is mobile. The TableDescription overload removes neither field for
                    // this table.
                    if (dbVersion.DbVersion < 22101)
                    {
                        dsTable.RemoveField("BETRAG");
                        dsTable.RemoveField("ZUSCHLAG");
                    }
                    return dsTable;
                default:
                    return dsTable;
            }
        }
    }
}
