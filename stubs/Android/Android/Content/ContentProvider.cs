// Stand-in for the Android platform (Android.Content.ContentProvider): no Android runs here; an app's content for other
// apps, reached through the ContentResolver by the authority its [ContentProvider] attribute names. The platform makes
// it (PackageManager), gives it its context and calls OnCreate before any other call.
using System.Collections.Generic;
using Android.Database;
using Android.OS;

namespace Android.Content
{
    public abstract class ContentProvider : Java.Lang.Object
    {
        public Context Context { get; private set; }

        internal void AttachInfo(Context context)
        {
            Context = context;
            OnCreate();
        }

        public abstract bool OnCreate();

        public abstract ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);

        // the query with its arguments in a bundle (API 26): handed on to the query above
        public virtual ICursor Query(Android.Net.Uri uri, string[] projection, Bundle queryArgs, CancellationSignal cancellationSignal) =>
            Query(uri, projection, queryArgs?.GetString(ContentResolver.QueryArgSqlSelection), queryArgs?.GetStringArray(ContentResolver.QueryArgSqlSelectionArgs),
                queryArgs?.GetString(ContentResolver.QueryArgSqlSortOrder));

        public abstract Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values);

        public abstract int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs);

        public abstract int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs);

        public abstract string GetType(Android.Net.Uri uri);

        // applies the operations one after the other, each result in its place
        public virtual ContentProviderResult[] ApplyBatch(IList<ContentProviderOperation> operations)
        {
            var results = new ContentProviderResult[operations.Count];
            for (int i = 0; i < operations.Count; i++)
                results[i] = operations[i].Apply(this, results, i);
            return results;
        }
    }
}
