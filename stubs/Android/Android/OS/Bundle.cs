// Stand-in for the Android platform (Android.OS.Bundle): no Android runs here; keyed values: an intent's extras, a
// fragment's arguments, the state an activity or fragment saves when it is stopped (no process is ever killed and
// restored here, so a saved state is only handed back to a fragment made anew from the back stack).
using System.Collections.Generic;

namespace Android.OS
{
    public sealed partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        /// <summary>
        /// Android's copy constructor is public; here only this assembly can copy a bundle.
        /// </summary>
        internal Bundle(Bundle b)
        {
            foreach (var value in b.values) values[value.Key] = value.Value;
        }

        public void PutString(string key, string value) => values[key] = value;

        public void PutInt(string key, int value) => values[key] = value;

        public void PutBoolean(string key, bool value) => values[key] = value;

        public string GetString(string key) => Get<string>(key, null);

        public string GetString(string key, string defaultValue) => Get(key, defaultValue) ?? defaultValue;

        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

        public double GetDouble(string key, double defaultValue = 0) => Get(key, defaultValue);

        public bool GetBoolean(string key, bool defaultValue = false) => Get(key, defaultValue);

        public void Remove(string key) => values.Remove(key);

        // as on Android, a value of another type than asked for reads as the default
        T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;

        public override string ToString() => "Bundle[{" + string.Join(", ", System.Linq.Enumerable.Select(values, v => $"{v.Key}={v.Value}")) + "}]";
    }
}
