// Stand-in for the Android platform (Android.Content.UriPermission): no Android runs here; a URI grant the app keeps
// (ContentResolver.TakePersistableUriPermission).
namespace Android.Content
{
    public sealed class UriPermission : Java.Lang.Object
    {
        internal UriPermission(Android.Net.Uri uri)
        {
            Uri = uri;
        }

        public Android.Net.Uri Uri { get; }

        // the modes kept: read, write
        internal ActivityFlags Modes { get; set; }
    }
}
