/*
 * Adjusts ANWENDER table definitions to the database version: below 22101 the KASSAKONTO,
 * AUFTRAGLFDNR and NR fields are removed. Other tables pass through unchanged, and the name check
 * ignores case through ToUpper.
 */
using System;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public static class TableAnwenderLegacy
    {
        public static TableDescription ConvertTable(DbInfo dbVersion, TableDescription table)
        {
            string tableName = table.Tablename.ToUpper();
            if ("ANWENDER".Equals(tableName))
                return GetTableAnwender(dbVersion, table);
            return table;
        }
        /// <summary>
        /// On a mobile database, LASTCHANGEID is removed from every table before the ANWENDER
        /// check.
        /// </summary>
        public static ISqlGenerator ConvertTable(DbInfo dbVersion, DsTable table)
        {
            if (dbVersion.Mobile)
                table.RemoveField("LASTCHANGEID");
            string tableName = table.Name.ToUpper();
            if ("ANWENDER".Equals(tableName))
                return ConvertDsTable(dbVersion, table);
            return table;
        }
        private static TableDescription GetTableAnwender(DbInfo dbVersion, TableDescription table)
        {
            // For example, DbVersion 22100 drops the three fields and 22101 keeps them.
            if (dbVersion.DbVersion < 22101)
            {
                table.RemoveField("KASSAKONTO");
                table.RemoveField("AUFTRAGLFDNR");
                table.RemoveField("NR");
            }

            return table;
        }
        /// <summary>
        /// Repeats the name check; both branches return the same table, pruned or not.
        /// </summary>
        private static ISqlGenerator ConvertDsTable(DbInfo dbVersion, DsTable dsTable)
        {
            string tableName = dsTable.Name.ToUpper();
            if ("ANWENDER".Equals(tableName))
            {
                if (dbVersion.DbVersion < 22101)
                {
                    dsTable.RemoveField("KASSAKONTO");
                    dsTable.RemoveField("AUFTRAGLFDNR");
                    dsTable.RemoveField("NR");
                }

                return dsTable;
            }

            return dsTable;
        }
    }
}
