// Stand-in for the Android platform (Android.Content.ContentValues): no Android runs here; the column values of a row to
// insert or update, by column name.
using System.Collections.Generic;

namespace Android.Content
{
    public sealed partial class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Put(string key, string value) => values[key] = value;

        // the columns and their values, in the order they were put
        internal IEnumerable<KeyValuePair<string, object>> ValueSet => values;
    }
}
