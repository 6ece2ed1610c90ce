/*
 * Holds the URI, MIME type and shared table entry for the Rauchfanggruppen path.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider flue gas groups
	/// </summary>
	public static class DBProviderRauchfanggruppen
	{
		public static string PATH = "Rauchfanggruppen";
		/// <summary>
		/// BuildUriMatcher hard-codes 2 for this path, so a different ID here would no longer agree
		/// with the matched code.
		/// </summary>
		public const int ID = 2;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Rauchfanggruppe"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetRauchfanggruppen(new DbInfo(0)));
	}
}
