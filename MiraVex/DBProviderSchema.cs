/*
 * Lists database table names under the Schema path (code 9) through a parameterized query on
 * SQLite's catalog.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using System.Collections.Generic;
	using MeldaVex.DBConnection;
	using Android.Content;

	/// <summary>
	/// Provider schema
	/// </summary>
	public static class DBProviderSchema
	{
		public static string PATH = "Schema";
		public const int ID = 9;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Schema"; /*can be changed!*/

		public static SharedContentUriTable TABLE =
	new SharedContentUriTable(DBProviderSchema.ID, PATH, ValreVio.TableFactorySC.GetArbitraryTable(null, PATH, "SELECT name FROM sqlite_master WHERE type = @TYPE",
		new List<SqlParameterData>() { new SqlParameterData("@TYPE", System.Data.DbType.String, "table") }));
	}
}
