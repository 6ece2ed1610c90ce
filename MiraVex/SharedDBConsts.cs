namespace MiraVex
{
	using System.Linq;
	using Android.Content;
	using Android.Net;
	using Android.OS;

	/// <summary>
	/// Definition of the database provider consts
	/// </summary>
	public class SharedDBConsts
	{
		/// <summary>
		/// Every provider URI and MIME type is built from this value, so it must equal the
		/// authority the content provider registers.
		/// </summary>
		public const string AUTHORITY = "beldadex.appchim";
		// Paths
		public static string JAHRESOBJEKTE_PATH = "JAHRESOBJEKTE";

		public static string OBJEKTE_PATH = "OBJEKTE";

		/// <summary>
		/// Interface definition
		/// </summary>
		public static class InterfaceConsts
		{
			public const string Id = "_id"; // Column Name for id sqllite index
			public const string Name = "name";
		}

		/// <summary>
		/// Provider IDs 0 to 18 are each used once, and 13 is this one. Any new provider needs an
		/// unused number.
		/// </summary>
		public const int JAHRESOBJEKTE = 13; // cross Year object table

		/// <summary>
		/// returns an initialized uri matcher
		/// </summary>
		/// <returns></returns>
		public static UriMatcher BuildUriMatcher()
		{
			// Any path not added below makes Match return NoMatch (-1).
			UriMatcher URI_MATCHER = new UriMatcher(UriMatcher.NoMatch);
			// The first six registrations use literal codes. Each must equal the ID constant of
			// its provider class.
			URI_MATCHER.AddURI(AUTHORITY, DBProviderObjekte.PATH, 0);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderGebaeude.PATH, 3);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderStockwerke.PATH, 1);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderRauchfanggruppen.PATH, 2);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderRauchfaenge.PATH, 4);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderFeuerstaetten.PATH, 5);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderVersion.PATH, 6);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderLand.PATH, DBProviderLand.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderArbitrary.PATH, DBProviderArbitrary.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderSchema.PATH, DBProviderSchema.ID);
			// Both availability paths are routed: ID 11 for the query, and IDSET 12 for the path
			// InformDBProvider queries.
			URI_MATCHER.AddURI(AUTHORITY, DBProviderDBAvailable.PATH, DBProviderDBAvailable.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderDBAvailable.PATHSET, DBProviderDBAvailable.IDSET);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderPartei.PATH, DBProviderPartei.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderNextId.PATH, DBProviderNextId.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderConfigFile.PATH, DBProviderConfigFile.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderSketch.PATH, DBProviderSketch.ID);
			URI_MATCHER.AddURI(AUTHORITY, DBProviderChanges.PATH, DBProviderChanges.ID);
			return URI_MATCHER;
		}

		// Library of the uri tables provided by the provider
		public static SharedContentUriTables SharedContentFactoryLibrary = new SharedContentUriTables
		{
			DBProviderObjekte.TABLE,
			DBProviderGebaeude.TABLE,
			DBProviderStockwerke.TABLE,
			DBProviderRauchfanggruppen.TABLE,
			DBProviderRauchfaenge.TABLE,
			DBProviderFeuerstaetten.TABLE,
			DBProviderVersion.TABLE,
			DBProviderLand.TABLE,
			DBProviderSchema.TABLE,
			DBProviderPartei.TABLE,
			DBProviderSketch.TABLE,
			DBProviderChanges.TABLE
		};

		/// <summary>
		/// Built once, when SharedDBConsts first initializes; every caller shares this matcher.
		/// </summary>
		public static UriMatcher uriMatcher = BuildUriMatcher(); // the uriMatcher

		/// <summary>
		/// Returns the Uri for the rec chooser of the provided table
		/// </summary>
		/// <param name="toChoose">table to return</param>
		/// <returns>the table's Uri</returns>
		public static Uri GetUriForRecChooser(string toChoose)
		{
			// Searches only SharedContentFactoryLibrary, so Arbitrary, ConfigFile, NextId and
			// DBAvailable are never found. Returns null when no name matches; if names repeat, the
			// first match wins.
			return SharedContentFactoryLibrary.Where(x => x.Td.Name.Equals(toChoose)).FirstOrDefault()?.GetUri();
		}
	}
}
