namespace ZenraLio
{
	using System;
	using System.Data;
	using MeldaVex.DBConnection;

	/// <summary>
	/// Erzeugt die Tabellenbeschreibung einer SQLite-Tabelle aus PRAGMA table_info
	/// </summary>
	public class EntityGenerator : IEntityGenerator
	{
		private readonly IDataConnection conn;

		public EntityGenerator(IDataConnection conn)
		{
			this.conn = conn;
		}

		public DsTable CreateDsTable(string tableName)
		{
			var table = new DsTable(tableName);
			using (var cmd = conn.Connection.CreateCommand())
			{
				cmd.CommandText = "PRAGMA table_info(" + tableName.Replace("\"", "") + ")";
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						var type = reader["type"].ToString();
						// The size is the first number in parentheses: VARCHAR(255) gives 255 and
						// DECIMAL(10,2) gives 10. Types without parentheses get 4.
						var size = type.Contains("(") ? Convert.ToInt32(type.Split('(', ')')[1].Split(',')[0]) : 4;
						table.Properties.Add(new RecordProperty(reader["name"].ToString(), type.Split('(')[0].ToLower(), size, "",
							Convert.ToInt32(reader["pk"]) > 0, Convert.ToInt32(reader["notnull"]) == 0, false));
					}
				}
			}
			return table;
		}
	}
}
