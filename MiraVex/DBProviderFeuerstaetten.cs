/*
 * Holds the URI, MIME type and shared table entry for the Feuerstaetten path.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider firing equipment
	/// </summary>
	public static class DBProviderFeuerstaetten
	{
		public static string PATH = "Feuerstaetten";
		/// <summary>
		/// BuildUriMatcher registers this path with the literal 5 and does not read this constant,
		/// so changing ID here leaves the matcher on 5.
		/// </summary>
		public const int ID = 5;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Feuerstatten"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetFeuerstaetten(new DbInfo(0)));
	}
}
