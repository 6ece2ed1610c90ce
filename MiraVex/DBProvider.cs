using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Android.Net;
using ZenveDex;
using ValreVio;
using MeldaVex.DBConnection;

namespace MiraVex
{
	/// <summary>
	/// Shared content uri related tables.
	/// </summary>
	public class SharedContentUriTable
	{
		public SharedContentUriTable(int id, string uriname, TableDescription td)
		{
			Id = id;
			Td = td;
			URI_Name = uriname;
		}

		/// <summary>
		/// the external name of this table
		/// </summary>
		/// <value>The URI_ name.</value>
		public string URI_Name { get; set; }

		/// <summary>
		/// Contains info necessary for the querries to the FileProvider
		/// </summary>
		/// <value>The td.</value>
		public TableDescription Td { get; set; }
		public int Id { get; set; }

		public Android.Net.Uri GetUri()
		{
			// Uses the same authority as the URI constants in the DBProvider classes below, so a
			// URI built here matches theirs for the same PATH.
			return Android.Net.Uri.Parse("content://beldadex.appchim/" + URI_Name);
		}
	}

	/// <summary>
	/// Shared content uri tables.
	/// </summary>
	public class SharedContentUriTables : List<SharedContentUriTable>
	{
		/// <summary>
		/// Gets the name of the URI name for database tablename.
		/// </summary>
		/// <returns>The URI name.</returns>
		/// <param name="tablename">Tablename.</param>
		public string GetUriNameForTablename(string tablename)
		{
			// Table names match case-insensitively and the first match wins. A null tablename, or
			// an entry with a null Td, throws here.
			var name = this.FirstOrDefault(x => x.Td.Name.ToLower() == tablename.ToLower())?.URI_Name;
			// Unknown tables and entries with an empty URI_Name both fall back to "Arbitrary".
			if (string.IsNullOrEmpty(name))
				name = "Arbitrary";

			return name;
		}

		/// <summary>
		/// Gets the name of the URI name for database table.
		/// </summary>
		/// <returns>The URI name.</returns>
		/// <param name="table">Table.</param>
		public string GetUriNameForTable(TableDescription table)
		{
			// A null table gives the fallback name without any lookup.
			if (table == null)
				return "Arbitrary";
			return GetUriNameForTablename(table.Name);
		}

		public TableDescription GetTableForUriName(string uriname)
		{
			// Unlike the name lookup above, this match is case-sensitive. It returns null when no
			// entry matches or the entry has no Td.
			return this.FirstOrDefault(x => x.URI_Name == uriname)?.Td;
		}
	}

	/// <summary>
	/// Definition of the db-content provider.
	/// </summary>
	public static class DBProviderObjekte
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 0;

		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Objekte";
		public static string PATH = "OBJEKTE";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		/// <summary>
		/// TABLE also runs TableFactorySC when the class is first used, so a failure there surfaces
		/// as a type initializer exception.
		/// </summary>
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetObjekteSelection(new DbInfo(0, true)));
	}

	public static class DBProviderStockwerke
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 1;
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Stockwerke";
		public static string PATH = "Stockwerke";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetStockwerke(new DbInfo(0, true)));
	}

	public static class DBProviderRauchfanggruppen
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 2;
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Rauchfanggruppen";
		public static string PATH = "Rauchfanggruppen";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetRauchfanggruppen(new DbInfo(0, true)));
	}

	public static class DBProviderGebaeude
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 3;
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Gebaeude";
		public static string PATH = "Gebaeude";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetGebaeude(new DbInfo(0, true)));
	}

	public static class DBProviderRauchfaenge
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 4;
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Rauchfaenge";
		public static string PATH = "Rauchfaenge";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetRauchfaenge(new DbInfo(0, true)));
	}

	public static class DBProviderFeuerstaetten
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 5;
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Feuerstaetten";
		public static string PATH = "Feuerstaetten";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetFeuerstaetten(new DbInfo(0, true)));
	}

	public static class DBProviderVersion
	{
		/// <summary>
		///     0-relative position of the table.
		/// </summary>
		public const int ID = 6;
		public const string MIME_TYPE = "vnd.android.cursor.item/vnd.beldadex.appchim.Version";
		public static string PATH = "Version";
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + "beldadex.appchim" + "/" + PATH);
		public static SharedContentUriTable TABLE = new SharedContentUriTable(ID, PATH,
			TableFactorySC.GetArbitraryTable(null, PATH,
				"SELECT Wert FROM Options where name = @NAME", new List<SqlParameterData>{
					new SqlParameterData(
						"@NAME", DbType.String, "DB_PCHIM")
				}));
	}
}
