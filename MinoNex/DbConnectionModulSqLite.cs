/*
 * Adapts the base connection module to SQLite by building a "Data Source=" string from the login's
 * database file, opening it through ESqliteConnection and creating Sqlite commands and parameters.
 * Schema requests go to the connection's own GetSchema, except "PrimaryKeys", which is filtered
 * from "Columns". A Corrupt error code, on the exception or its direct inner exception, marks the
 * database corrupt.
 */
namespace MinoNex
{
	using System;
	using System.Data;
	using System.Data.Common;
	using Mono.Data.Sqlite;
	using LorleVel;
	using MeldaVex.DBConnection;
	using ZenraLio;

	public class DbConnectionModulSqLite : DbConnectionModulBase
	{
		public override System.Data.DataTable GetSchema(System.Data.IDbConnection conn, string collectionName)
		{
			var conn2 = conn as IEDbConnection;
			// Connections that do not implement IEDbConnection get null instead of a schema.
			if (conn2 == null) return null;
			if ("PrimaryKeys".Equals(collectionName))
            {
				var tabCols = conn2.GetSchema("Columns");
				// Clone copies only the columns, so only rows whose PRIMARY_KEY is boxed true are
				// kept; a table with no key gives an empty result.
				var tabColumns = tabCols.Clone();
				foreach (System.Data.DataRow row in tabCols.Rows)
                {
					var IsPk = row["PRIMARY_KEY"];
					if (true.Equals(IsPk))
                    {
						tabColumns.ImportRow(row);
                    }

				}
				return tabColumns;
			}
			return conn2.GetSchema(collectionName);
		}

		public DbConnectionModulSqLite(IDbConfiguration configuration) : base(configuration)
		{
		}

		protected override IEntityGenerator CreateEntityGenerator(IDataConnection conn)
		{
			return new EntityGenerator(conn);
		}

		protected override string GetDbExtension(string dbFileName)
		{
			// The extension is ".db" whatever file name is passed.
			return ".db";
		}

		protected override string GetConnectionString(DbParams login)
		{
			return string.Format("Data Source={0}", login.DbFile);
        }

		protected override IDbConnection CreateDbConnection(string connectionString)
		{
			return new ESqliteConnection(connectionString);
		}

		public override IDbCommand CreateDbCommand(string commandText)
		{
			return new SqliteCommand(commandText);
		}

		public override IDbCommand CreateDbCommand(TableDescription td, StatementType st)
        {
			// The statement type is ignored, so every command uses the table's select query.
			return CreateDbCommand(td.SelectQuery);
        }

		public override IDataParameter CreateDbParameter(string parameterName, DbType type, int size)
		{
			return new SqliteParameter(parameterName, type, size);
		}

		public override void HandleSqlError(Exception exception)
		{
			// SqliteError && SqliteErrorCode == 11 --> Database Corrupt
			SqliteException sqliteException = (exception as SqliteException) ?? (exception.InnerException as SqliteException);
			if (sqliteException != null && sqliteException.ErrorCode == SQLiteErrorCode.Corrupt)
			{
				SetDbCorrupt();
			}
        }
	}
}
