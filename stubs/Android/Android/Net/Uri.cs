// Stand-in for the Android platform (Android.Net.Uri): no Android runs here; a URI, as content://authority/path.
namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        readonly string text;
        readonly System.Uri uri;

        Uri(string text)
        {
            this.text = text;
            System.Uri.TryCreate(text, System.UriKind.Absolute, out uri);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Authority => uri?.Authority;

        public string Path => uri?.AbsolutePath;

        public override string ToString() => text;
    }
}
