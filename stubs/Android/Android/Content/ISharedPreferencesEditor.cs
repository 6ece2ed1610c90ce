// Stand-in for the Android platform (Android.Content.ISharedPreferencesEditor): no Android runs here; changes to
// preferences, written to their file by Commit or Apply.
using System;

namespace Android.Content
{
    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutInt(string key, int value);

        bool Commit();

        void Apply();
    }
}
