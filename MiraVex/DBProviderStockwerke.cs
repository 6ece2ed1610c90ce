/*
 * Holds the URI, MIME type and shared table entry for the Stockwerke path.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider floors
	/// </summary>
	public static class DBProviderStockwerke
	{
		public static string PATH = "Stockwerke";
		/// <summary>
		/// BuildUriMatcher registers this path with the literal 1, so this value must stay 1 for
		/// the matched code and the table ID to agree.
		/// </summary>
		public const int ID = 1;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Stockwerk"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetStockwerke(new DbInfo(0)));
	}
}
