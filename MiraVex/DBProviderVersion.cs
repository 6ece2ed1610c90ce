/*
 * Holds the URI, MIME type and shared table entry for the Version path, built from
 * TableFactorySC.GetDBVersion.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider database version
	/// </summary>
	public static class DBProviderVersion
	{
		public static string PATH = "Version";
		/// <summary>
		/// Must stay 6, the literal that BuildUriMatcher uses for this path.
		/// </summary>
		public const int ID = 6;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Version"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetDBVersion(new DbInfo(0)));
	}
}
