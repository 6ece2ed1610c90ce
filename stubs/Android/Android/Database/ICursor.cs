// Stand-in for the Android platform (Android.Database.ICursor): no Android runs here; the rows a query gave, read one
// at a time. As on Xamarin.Android, disposing it lets go of its Java peer.
using System;

namespace Android.Database
{
    public partial interface ICursor : IDisposable
    {
        bool MoveToFirst();

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        string GetString(int columnIndex);
    }
}
