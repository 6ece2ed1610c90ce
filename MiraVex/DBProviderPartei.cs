/*
 * Publishes the Partei content URI and item MIME type under match code 14. TABLE wraps the
 * definition from TableFactorySC.GetParteien and is listed in SharedContentFactoryLibrary.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider parties
	/// </summary>
	public static class DBProviderPartei
	{
		public static string PATH = "Partei";

		public const int ID = 14;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Partei"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetParteien(new DbInfo(0)));
	}
}
