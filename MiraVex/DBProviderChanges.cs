/*
 * Defines the Changes content path (code 18) and its table entry, which is built by
 * TableFactorySC.GetChanges with false as its second argument and listed in
 * SharedContentFactoryLibrary.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider changes
	/// </summary>
	public static class DBProviderChanges
	{
		public static string PATH = "Changes";
		public const int ID = 18;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Changes"; /*can be changed!*/
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetChanges(new DbInfo(0), false));
	}
}
