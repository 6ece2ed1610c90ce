/*
 * Describes the Arbitrary content path, whose rows come from a caller-supplied SELECT instead of a
 * fixed table; BuildUriMatcher maps this path to code 8.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;
	using System.Collections.Generic;

	/// <summary>
	/// Provider for arbitrary select queries
	/// </summary>
	public static class DBProviderArbitrary
	{
		public static string PATH = "Arbitrary";
		public const int ID = 8;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd." + SharedDBConsts.AUTHORITY + ".Arbitrary"; /*can be changed!*/

		/// <summary>
		/// Builds a new table entry on each call from the given SQL and parameters, and that entry
		/// is not part of SharedContentFactoryLibrary.
		/// </summary>
		public static SharedContentUriTable GetTable(string select, List<SqlParameterData> parameters)
		{
			return new SharedContentUriTable(ID, PATH, ValreVio.TableFactorySC.GetArbitraryTable(null, PATH, select, parameters));
		}
	}
}
