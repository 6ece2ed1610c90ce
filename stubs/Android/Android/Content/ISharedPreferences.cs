// Stand-in for the Android platform (Android.Content.ISharedPreferences): no Android runs here; preferences of the app,
// read from their file (see SharedPreferences).
using System;

namespace Android.Content
{
    public interface ISharedPreferences : IDisposable
    {
        ISharedPreferencesEditor Edit();

        int GetInt(string key, int defValue);
    }
}
