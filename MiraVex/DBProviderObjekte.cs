/*
 * Holds the URI, MIME type and shared table entry for the Objekte path.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider objects
	/// </summary>
	public static class DBProviderObjekte
	{
		public static string PATH = "Objekte";
		/// <summary>
		/// Must stay 0, because BuildUriMatcher registers this path with the literal 0.
		/// UriMatcher.NoMatch is -1, so 0 is a valid code.
		/// </summary>
		public const int ID = 0;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Objekt"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetObjekt(new DbInfo(0)));
	}
}
