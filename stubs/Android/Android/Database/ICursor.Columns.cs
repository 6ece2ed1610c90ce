// Stand-in for the Android platform (Android.Database.ICursor, what the content provider's callers read): no Android
// runs here; see ICursor.cs.
namespace Android.Database
{
    public partial interface ICursor
    {
        int ColumnCount { get; }

        string GetColumnName(int columnIndex);

        void Close();
    }
}
