/*
 * Loads the table catalogue from the log table at construction and answers per-table questions
 * from it. These are whether a field exists, whether a table allows insert-or-update, and whether
 * a changed record should be written. Every lookup goes through GetCurrentTable, which caches the
 * last table found and calls LoadTables again while loading has not succeeded. Unknown table ids
 * give false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraneRa;
using LorleVel;
using MeldaVex.DBLoader;

namespace MeldaVex.DBConnection
{
    ///<summary>Läd die Tabelleninformationen von der Logtabellen LOG_TABLES oder LOG_TABLES_MOBILE
    ///   in ein RecordList vom Typ <see cref="RecordLogtable"/>.
    /// Die LogtabellenEinträge werden im Konstruktor geladen und dann zu jedem Eintrag (LogRecord)
    /// die einzelnen Tabellenspalten in Objekten vom Typ <see cref="SqlField"/> geladen.
    ///</summary>
    public class DbSchema : DataModulBase
    {
        readonly RecordList<RecordLogtable> logtables;
        readonly List<DbTableInfo> tables;
        DbTableInfo currentTable;
        bool isInitialized;

        public DbSchema(DbController ctrl)
            :base(ctrl)
        {
            logtables = new RecordList<RecordLogtable>();
            tables = new List<DbTableInfo>();

            LoadTables();
        }

        public bool FieldIsAvailable(int tabId, string fieldName)
        {
            DbTableInfo dbTableInfo = GetCurrentTable(tabId);

            return dbTableInfo != null && dbTableInfo.Fields.GetItemByName(fieldName) != null;
        }

        ///<param name="tabId">Die TabellenId aus DbTableInfo.TableId</param>
        public bool InsertOrUpdate(int tabId)
        {
            DbTableInfo dbTableInfo = GetCurrentTable(tabId);

            return dbTableInfo != null && dbTableInfo.InsertOrUpdate;
        }

        public bool CheckRecord(XmlDataRecord dataRecord, RecordAnwender anwender)
        {
            // Records with both bit 1 and bit 4 set in State are rejected before any table lookup.
            if ((dataRecord.State & (1 + 4)) == (1 + 4))
                return false;

            DbTableInfo dbTableInfo = GetCurrentTable(dataRecord.TableId);

            if (dbTableInfo != null)
            {
                // Users of type EndUser or above follow the mobile flags and all others follow the
                // PC flags. If the year check is off for that side, the write flag alone decides.
                if (anwender.AnwenderTyp >= (int)eAnwenderTyp.EndUser)
                {
                    if (!dbTableInfo.CheckYearMobile)
                        return dbTableInfo.WriteXmlMobile;
                }
                else if (!dbTableInfo.CheckYearPc)
                    return dbTableInfo.WriteXmlPc;

                return CheckYear(dataRecord);
            }

            return false;
        }

        public DbTableInfo GetCurrentTable(int tableId)
        {
            // A cache hit skips both the reload and the search. A miss clears the cache, so the
            // previous table is never returned for a different id.
            if (currentTable != null && currentTable.TableId == tableId)
                return currentTable;

            if (!isInitialized)
                LoadTables();

            DbTableInfo table = tables.FirstOrDefault(p => p.TableId == tableId);
            if (table != null)
            {
                currentTable = table;
                return currentTable;
            }

            currentTable = null;
            return null;
        }

        bool CheckYear(XmlDataRecord dataRecord)
        {
            short? jahr = dataRecord.Jahr;
            if (jahr.HasValue)
            {
                // With current year Y, Jahr values Y-1, Y and Y+1 pass and Y-2 fails. A record
                // without a year always passes.
                return jahr.Value >= DateTime.Today.Year - 1 && jahr.Value <= DateTime.Today.Year + 1;
            }
            return true;
        }

        void LoadTables()
        {
            try
            {
                TablesSettings settings = new TablesSettings();

                settings.ChangeVersion(DevInfo.DbLoader.DbVersion);

                // Both lists are cleared, so a repeated load does not append duplicates.
                logtables.Clear();
                tables.Clear();

                using (IDataConnection dataConn = DbConn.OpenDataConnection())
                {
                    if (dataConn != null)
                    {
                        using (IDataTransaction trans = dataConn.GetDataTransaction(false))
                        {
                            trans.Fill(settings.GetTableDescription(DevInfo.Config.IsPc ? "LOG_TABLES" : "LOG_TABLES_MOBILE"), logtables);

                            foreach (var logtab in logtables)
                            {
                                var sqlFields = JALVORO.Engine.Helper.FieldListeCreator.GetFieldList(trans, logtab, DevInfo.Config.IsPc);

                                tables.Add(new DbTableInfo(logtab, sqlFields));
                            }

                            // The flag is set only after every table has been read. A null
                            // connection or an exception leaves it false, and an exception may
                            // leave the lists partly filled.
                            isInitialized = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BraneRa.ErrorCollector errLog = BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance;
                errLog.Add(ex);
            }
        }
    }
}
