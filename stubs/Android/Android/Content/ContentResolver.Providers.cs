// Stand-in for the Android platform (Android.Content.ContentResolver, the calls to the installed app's providers): no
// Android runs here; see ContentResolver.cs. As on Android, a change for an authority no provider serves fails.
using Android.Content.PM;
using Android.Database;
using Android.OS;
using Android.Provider;

namespace Android.Content
{
    public partial class ContentResolver
    {
        // the keys of a query's arguments in a bundle
        public const string QueryArgSqlSelection = "android:query-arg-sql-selection";
        public const string QueryArgSqlSelectionArgs = "android:query-arg-sql-selection-args";
        public const string QueryArgSqlSortOrder = "android:query-arg-sql-sort-order";

        public ICursor Query(Android.Net.Uri uri, string[] projection, Bundle queryArgs, CancellationSignal cancellationSignal) =>
            PackageManager.Provider(uri.Authority)?.Query(uri, projection, queryArgs, cancellationSignal);

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) =>
            url.Authority == MediaStore.Authority ? MediaStoreProvider.Insert(url, values) : ProviderOf(url).Insert(url, values);

        public int Update(Android.Net.Uri uri, ContentValues values, string where, string[] selectionArgs) => ProviderOf(uri).Update(uri, values, where, selectionArgs);

        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs) => ProviderOf(url).Delete(url, where, selectionArgs);

        public string GetType(Android.Net.Uri url) => PackageManager.Provider(url.Authority)?.GetType(url);

        static ContentProvider ProviderOf(Android.Net.Uri uri) =>
            PackageManager.Provider(uri.Authority) ?? throw new Java.Lang.IllegalArgumentException("Unknown URL " + uri);
    }
}
