/*
 * Holds the URI, MIME type and shared table entry for the Rauchfaenge path.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider chimneys
	/// </summary>
	public static class DBProviderRauchfaenge
	{
		public static string PATH = "Rauchfaenge";
		/// <summary>
		/// Must match the literal 4 that BuildUriMatcher uses for this path, because the matcher
		/// does not read this constant.
		/// </summary>
		public const int ID = 4;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Rauchfang"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetRauchfaenge(new DbInfo(0)));
	}
}
