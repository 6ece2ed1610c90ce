/*
 * Supplies the base connection class with a Mono SqliteConnection built from the given connection
 * string.
 */
namespace ZenraLio
{
	using Mono.Data.Sqlite;

	public sealed class ESqliteConnection : ESqliteConnectionBase
    {

		public ESqliteConnection(string connectionstring) : base(connectionstring)
		{
		}

		protected override System.Data.Common.DbConnection CreateDbConnection(string connectionString)
		{
			return new SqliteConnection(connectionString);
		}
	}
}
