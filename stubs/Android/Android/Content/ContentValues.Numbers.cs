// Stand-in for the Android platform (Android.Content.ContentValues, numbers): no Android runs here.
namespace Android.Content
{
    public sealed partial class ContentValues
    {
        public void Put(string key, long value) => values[key] = value;
    }
}
