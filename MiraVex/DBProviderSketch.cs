/*
 * Publishes the Sketches content URI and item MIME type under match code 17. TABLE is built from
 * TableFactorySC.GetSketches and is included in SharedContentFactoryLibrary.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider Sketches
	/// </summary>
	public static class DBProviderSketch
	{
		public static string PATH = "Sketches";
		public const int ID = 17;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Sketches"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetSketches(new DbInfo(0)));
	}
}
