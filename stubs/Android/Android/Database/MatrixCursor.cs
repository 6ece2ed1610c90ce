// Stand-in for the Android platform (Android.Database.MatrixCursor): no Android runs here; a cursor over rows held in
// memory. As on Android, column names match in any case and a value reads as its text.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Database
{
    public partial class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columnNames;
        readonly List<object[]> rows = new List<object[]>();
        int position = -1;

        public MatrixCursor(string[] columnNames)
        {
            this.columnNames = columnNames;
        }

        public void AddRow(object[] columnValues)
        {
            if (columnValues.Length != columnNames.Length)
                throw new ArgumentException($"columnNames.length = {columnNames.Length}, columnValues.length = {columnValues.Length}");
            rows.Add((object[])columnValues.Clone());
        }

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        public bool MoveToNext()
        {
            if (position < rows.Count) position++;
            return position < rows.Count;
        }

        public int GetColumnIndex(string columnName) =>
            Array.FindIndex(columnNames, c => string.Equals(c, columnName, StringComparison.OrdinalIgnoreCase));

        public string GetString(int columnIndex)
        {
            if (position < 0 || position >= rows.Count) throw new IndexOutOfRangeException($"Index {position} requested, with a size of {rows.Count}");
            object value = rows[position][columnIndex];
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
