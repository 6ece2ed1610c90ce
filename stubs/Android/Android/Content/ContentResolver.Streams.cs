// Stand-in for the Android platform (Android.Content.ContentResolver, streams): no Android runs here; the file behind a
// picture of the media store, written through a stream.
using System.IO;
using Android.Provider;

namespace Android.Content
{
    public partial class ContentResolver
    {
        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            // Only media store URIs open here; Android opens a stream through any provider.
            if (uri.Authority != MediaStore.Authority) throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            string path = MediaStoreProvider.DataOf(uri);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return System.IO.File.Create(path);
        }
    }
}
