/*
 * Exposes one value from the Options table under the Land path (code 7), using a parameterized
 * query instead of a fixed table definition.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using System.Collections.Generic;
	using Android.Content;

	/// <summary>
	/// Provider land
	/// </summary>
	public static class DBProviderLand
	{
		public static string PATH = "Land";
		public const int ID = 7;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Land"; /*can be changed!*/

		public static SharedContentUriTable TABLE =
	new SharedContentUriTable(DBProviderLand.ID, PATH, ValreVio.TableFactorySC.GetArbitraryTable(null, PATH, "SELECT Wert FROM Options where name = @NAME",
		new List<SqlParameterData>() { new SqlParameterData("@NAME", System.Data.DbType.String, "DB_LAND") }));
	}
}
