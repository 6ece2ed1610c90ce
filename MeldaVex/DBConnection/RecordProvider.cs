using System;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Listen der Datensätze eines Datenbankmoduls: eine RecordList des Datensatztyps der Tabelle, die über das
    /// Datenbankmodul lädt und schreibt
    /// </summary>
    public class RecordProvider : IRecordProvider
    {
        private readonly IDbConnectionModul dbConn;

        public RecordProvider(IDbConnectionModul dbConn)
        {
            this.dbConn = dbConn;
        }

        public IRecordList GetRecordList(TableDescription table)
        {
            // Without a RecordType the list holds RecordBase. The generic type is built at
            // runtime, so RecordList<T> must have a constructor taking (connection, table).
            var listType = typeof(RecordList<>).MakeGenericType(table.RecordType ?? typeof(RecordBase));
            return (IRecordList)Activator.CreateInstance(listType, dbConn, table);
        }
    }
}
