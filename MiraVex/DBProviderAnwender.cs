/*
 * Holds the content URI, item MIME type and shared table entry for the Anwender path, identified
 * by match code 10.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using ValreVio;

	/// <summary>
	/// Provider anwender
	/// </summary>
	public static class DBProviderAnwender
	{
		public static string PATH = "Anwender";
		public const int ID = 10;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Anwender"; /*can be changed!*/
		/// <summary>
		/// Static field initializers run in textual order, so PATH is already set when this line
		/// reads it.
		/// </summary>
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH, TableFactorySC.GetTableAnwender(new DbInfo(0)));
	}
}
