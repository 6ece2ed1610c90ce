// Stand-in for the Android platform (Android.Database.Sqlite.DatabaseOpenFlags): no Android runs here; how a database
// file is opened, with the values of Android.
namespace Android.Database.Sqlite
{
    public enum DatabaseOpenFlags
    {
        ReadWrite = 0
    }
}
