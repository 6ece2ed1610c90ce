namespace MiraVex
{
	using Android.App;
	using Android.Content;
	using Android.Database;
	using Android.OS;
	using Android.Net;

	/// <summary>
	/// Provider for db availability
	/// </summary>
	public static class DBProviderDBAvailable
	{
		public static string PATH = "IsDBAvailable";
		public static string PATHSET = "DBAvailable";
		public const int ID = 11;
		public const int IDSET = 12;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
		public static readonly Android.Net.Uri URISET = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATHSET);

		/// <summary>
		/// Provider informs the app db context if the db is available or not.
		/// used by the provider, not for clients
		/// </summary>
		/// <returns>true if db is available</returns>
		public static bool InformDBProvider()
		{
			// The four-argument Query overload exists only from Android O (API 26). Older versions
			// skip the query and get false.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
			{
				// inform the Content provider that the database is open
				ICursor cursor = Application.Context.ContentResolver.Query(URISET, null, null, null);
				// A null cursor is reported as unavailable.
				if (cursor == null)
				{
					return false;
				}
				else if (cursor.ColumnCount > 0)
				{
					// The answer is carried in the first column's name, not in a row value; only
					// the exact string "true" counts.
					bool retb = cursor.GetColumnName(0) == "true";
					cursor?.Close();
					return retb;
				}

				// A cursor with no columns is closed and reported as unavailable.
				cursor?.Close();
			}

			return false;
		}
	}
}
