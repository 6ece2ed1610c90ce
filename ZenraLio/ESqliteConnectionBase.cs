/*
 * Wraps one provider DbConnection, created once in the constructor through the subclass's
 * CreateDbConnection, and forwards every IEDbConnection member to it, so a subclass only chooses
 * the provider.
 */
namespace ZenraLio
{
	using System.Data;
	using System.Data.Common;

	/// <summary>
	/// Verbindung zur SQLite-Datenbank, die Befehle an die Verbindung des Providers weitergibt
	/// </summary>
	public abstract class ESqliteConnectionBase : IEDbConnection
	{
		private readonly DbConnection connection;

		/// <summary>
		/// CreateDbConnection runs here, before the subclass constructor body, so an override must
		/// not rely on fields that this constructor sets.
		/// </summary>
		protected ESqliteConnectionBase(string connectionString)
		{
			connection = CreateDbConnection(connectionString);
		}

		protected abstract DbConnection CreateDbConnection(string connectionString);

		public string ConnectionString
		{
			get => connection.ConnectionString;
			set => connection.ConnectionString = value;
		}

		public int ConnectionTimeout => connection.ConnectionTimeout;

		public string Database => connection.Database;

		public ConnectionState State => connection.State;

		public IDbTransaction BeginTransaction() => connection.BeginTransaction();

		public IDbTransaction BeginTransaction(IsolationLevel il) => connection.BeginTransaction(il);

		public void ChangeDatabase(string databaseName) => connection.ChangeDatabase(databaseName);

		public void Close() => connection.Close();

		public IDbCommand CreateCommand() => connection.CreateCommand();

		public void Open() => connection.Open();

		public DataTable GetSchema(string collectionName) => connection.GetSchema(collectionName);

		/// <summary>
		/// Disposing the wrapper disposes the wrapped connection, which is not usable afterwards.
		/// </summary>
		public void Dispose() => connection.Dispose();
	}
}
