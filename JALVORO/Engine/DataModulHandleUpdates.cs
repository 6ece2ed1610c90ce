/*
 * Reads the configured user name from the OPTIONS table and reports a fixed application version.
 * The table set it reads from is chosen at construction, depending on whether the device is a PC.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace JALVORO.Engine
{
    internal class DataModulHandleUpdates : DbConnectionBase
    {
        readonly TableCollection tableDefinition;
        /// <summary>
        /// The field is static, so the first non-empty name found is cached for all instances and
        /// later calls skip the query. If no USERNAME row exists, it stays empty and every call
        /// queries again.
        /// </summary>
        static string _username;

        public DataModulHandleUpdates(DbController cont)
            : base(cont)
        {
            tableDefinition = new TablesChanges(DevInfo.Config.IsPc);
        }

        public string GetUsername()
        {
            if (string.IsNullOrEmpty(_username))
            {
                RecordList<RecordKennung> records = new RecordList<RecordKennung>();
                records.Clear();

                DbConn.QuickFill(tableDefinition.GetTableDescription("OPTIONS"), records);
                foreach (var r in records)
                {
                    if (r.Kennung.Equals("USERNAME"))
                    {
                        _username = r.Name;
                        break;
                    }
                }             
            }

            return _username;
        }

        public string GetCurrentVersion()
        {
            return "3.5.10";
        }
    }   
}
