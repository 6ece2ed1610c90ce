// Stand-in for the Android platform (Android.Content.UriMatcher): no Android runs here; gives the code registered for a
// URI's authority and path, else the code given for no match. (The app registers plain paths, no '#' or '*' patterns.)
using System.Collections.Generic;

namespace Android.Content
{
    public class UriMatcher : Java.Lang.Object
    {
        public const int NoMatch = -1;

        readonly int noMatchCode;
        readonly Dictionary<(string Authority, string Path), int> codes = new Dictionary<(string, string), int>();

        public UriMatcher(int code)
        {
            noMatchCode = code;
        }

        public void AddURI(string authority, string path, int code) => codes[(authority, Normalize(path))] = code;

        public int Match(Android.Net.Uri uri) => codes.TryGetValue((uri.Authority, Normalize(uri.Path)), out int code) ? code : noMatchCode;

        // as on Android, the path is compared segment by segment: a leading or doubled '/' does not count
        static string Normalize(string path) => string.Join("/", (path ?? "").Split('/', System.StringSplitOptions.RemoveEmptyEntries));
    }
}
