// Stand-in for the Android platform (Android.Net.Uri, scheme): no Android runs here; the URI's scheme and what follows
// it, as the URI was written (still encoded).
namespace Android.Net
{
    public partial class Uri
    {
        public string Scheme => text.IndexOf(':') is int colon && colon > 0 ? text.Substring(0, colon) : null;

        public string EncodedSchemeSpecificPart
        {
            get
            {
                int colon = text.IndexOf(':');
                string part = colon > 0 ? text.Substring(colon + 1) : text;
                int fragment = part.IndexOf('#');
                return fragment >= 0 ? part.Substring(0, fragment) : part;
            }
        }
    }
}
