// Stand-in for the Android platform (Android.Database.ICursor): no Android runs here; the rows a query gave, read one
// at a time.
namespace Android.Database
{
    public partial interface ICursor
    {
        bool MoveToFirst();

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        string GetString(int columnIndex);
    }
}
