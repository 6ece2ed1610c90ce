/*
 * Holds the URI, MIME type and shared table entry for the Gebaeude path.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider buildings
	/// </summary>
	public static class DBProviderGebaeude
	{
		public static string PATH = "Gebaeude";
		/// <summary>
		/// Must stay 3, because BuildUriMatcher adds this path with a literal 3 and does not read
		/// ID.
		/// </summary>
		public const int ID = 3;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex." + SharedDBConsts.AUTHORITY + ".Gebaeude"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetGebaeude(new DbInfo(0)));
	}
}
