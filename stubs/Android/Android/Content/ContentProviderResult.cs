// Stand-in for the Android platform (Android.Content.ContentProviderResult): no Android runs here; what one operation of
// a batch gave: the URI of an inserted row, or the count of rows updated or deleted.
namespace Android.Content
{
    public class ContentProviderResult : Java.Lang.Object
    {
        public ContentProviderResult(Android.Net.Uri uri)
        {
            Uri = uri;
        }

        public ContentProviderResult(int count)
        {
            Count = count;
        }

        public Android.Net.Uri Uri { get; }

        public int? Count { get; }
    }
}
