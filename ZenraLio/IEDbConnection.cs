namespace ZenraLio
{
	using System.Data;

	/// <summary>
	/// Datenbankverbindung mit Zugriff auf das Schema
	/// </summary>
	public interface IEDbConnection : IDbConnection
	{
		/// <summary>
		/// IDbConnection has no GetSchema and DbConnection does, so this interface adds it.
		/// </summary>
		DataTable GetSchema(string collectionName);
	}
}
