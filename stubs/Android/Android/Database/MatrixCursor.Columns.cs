// Stand-in for the Android platform (Android.Database.MatrixCursor, what the content provider's callers read): no
// Android runs here; see MatrixCursor.cs.
namespace Android.Database
{
    public partial class MatrixCursor
    {
        public int ColumnCount => columnNames.Length;

        public string GetColumnName(int columnIndex) => columnNames[columnIndex];

        // the rows are released: the cursor has none left to read
        public void Close()
        {
            rows.Clear();
            position = -1;
        }
    }
}
