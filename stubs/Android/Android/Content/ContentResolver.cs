// Stand-in for the Android platform (Android.Content.ContentResolver): no Android runs here; hands a query to the
// provider of the URI's authority (the media store: "media"; the installed app's providers, see PackageManager); for an
// authority no provider serves there is no cursor, as on Android.
using Android.Content.PM;
using Android.Database;
using Android.Provider;

namespace Android.Content
{
    public partial class ContentResolver : Java.Lang.Object
    {
        internal ContentResolver()
        {
        }

        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) =>
            uri.Authority == MediaStore.Authority ? MediaStoreProvider.Query(uri, projection, selection, selectionArgs, sortOrder)
            : PackageManager.Provider(uri.Authority)?.Query(uri, projection, selection, selectionArgs, sortOrder);
    }
}
