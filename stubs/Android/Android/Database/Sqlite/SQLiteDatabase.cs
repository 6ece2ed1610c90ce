// Stand-in for the Android platform (Android.Database.Sqlite.SQLiteDatabase): no Android runs here; an SQLite database
// file, through the same SQLite library (Mono.Data.Sqlite). As on Android, the arguments of a query are bound as text,
// in order, to its parameters ('?', ':name', '@name', '$name'); a query's rows come back in a cursor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Mono.Data.Sqlite;

namespace Android.Database.Sqlite
{
    public sealed class SQLiteDatabase : Java.Lang.Object
    {
        // what makes the cursors of a query: none is given here, the cursors are the platform's own
        public interface ICursorFactory
        {
        }

        // the parameters of a statement, outside quoted text
        static readonly Regex Parameter = new Regex(@"'(?:[^']|'')*'|""(?:[^""]|"""")*""|(\?|[:@$][A-Za-z_][A-Za-z0-9_]*)");

        readonly SqliteConnection connection;

        SQLiteDatabase(SqliteConnection connection)
        {
            this.connection = connection;
        }

        // opens the database file; as on Android, a file that is not there is not made
        public static SQLiteDatabase OpenDatabase(string path, ICursorFactory factory, DatabaseOpenFlags flags)
        {
            var connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
            connection.Open();
            return new SQLiteDatabase(connection);
        }

        public ICursor RawQuery(string sql, string[] selectionArgs)
        {
            using var command = Command(sql, selectionArgs);
            using var reader = command.ExecuteReader();
            var cursor = new MatrixCursor(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray());
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                cursor.AddRow(row.Select(v => v is DBNull ? null : v).ToArray());
            }
            return cursor;
        }

        // inserts the row; its row id
        public long InsertOrThrow(string table, string nullColumnHack, ContentValues values)
        {
            var columns = values.ValueSet.ToList();
            string sql = columns.Count == 0
                ? $"INSERT INTO {table} ({nullColumnHack}) VALUES (NULL)"
                : $"INSERT INTO {table} ({string.Join(", ", columns.Select(c => c.Key))}) VALUES ({string.Join(", ", columns.Select(c => "?"))})";
            using var command = Command(sql, null);
            foreach (var column in columns) command.Parameters.Add(new SqliteParameter { Value = column.Value });
            command.ExecuteNonQuery();
            using var rowId = Command("SELECT last_insert_rowid()", null);
            return (long)rowId.ExecuteScalar();
        }

        // updates the rows the where clause selects; their count
        public int Update(string table, ContentValues values, string whereClause, string[] whereArgs)
        {
            var columns = values.ValueSet.ToList();
            using var command = Command($"UPDATE {table} SET {string.Join(", ", columns.Select(c => c.Key + " = ?"))}" + Where(whereClause), null);
            foreach (var column in columns) command.Parameters.Add(new SqliteParameter { Value = column.Value });
            Bind(command, whereArgs);
            return command.ExecuteNonQuery();
        }

        // deletes the rows the where clause selects; their count
        public int Delete(string table, string whereClause, string[] whereArgs)
        {
            using var command = Command($"DELETE FROM {table}" + Where(whereClause), whereArgs);
            return command.ExecuteNonQuery();
        }

        static string Where(string whereClause) => string.IsNullOrEmpty(whereClause) ? "" : " WHERE " + whereClause;

        SqliteCommand Command(string sql, string[] args)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            Bind(command, args);
            return command;
        }

        // binds the arguments in order to the statement's parameters not yet bound (a named one takes one argument
        // however often it stands)
        static void Bind(SqliteCommand command, string[] args)
        {
            if (args == null) return;
            var names = new List<string>();
            foreach (Match match in Parameter.Matches(command.CommandText))
            {
                string name = match.Groups[1].Value;
                if (name.Length == 0 || (name != "?" && names.Contains(name))) continue;
                names.Add(name);
            }
            var free = names.Skip(command.Parameters.Count).ToList();
            for (int i = 0; i < args.Length; i++)
                command.Parameters.Add(free[i].StartsWith("?") ? new SqliteParameter { Value = args[i] } : new SqliteParameter(free[i], args[i]));
        }
    }
}
