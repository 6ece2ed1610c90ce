// Stand-in for the Android platform (the media provider behind Android.Provider.MediaStore): no Android runs here; as
// on Android, the pictures of the external volume are rows of an SQLite table (media/external.db in the data folder),
// and a query is SQL over it.
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Database;
using Mono.Data.Sqlite;

namespace Android.Provider
{
    internal static partial class MediaStoreProvider
    {
        const string ImagesPath = "/external/images/media";

        /// <summary>
        /// The table holds only these nine columns, unlike Android's images table, which also has
        /// columns such as _size, width, height and date_added, so a projection or selection naming
        /// those fails here.
        /// </summary>
        const string ImagesTable = "CREATE TABLE IF NOT EXISTS images (_id INTEGER PRIMARY KEY AUTOINCREMENT, _data TEXT, title TEXT, " +
            "_display_name TEXT, bucket_display_name TEXT, datetaken INTEGER, mime_type TEXT, description TEXT, relative_path TEXT)";

        internal static ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            if (uri.Path != ImagesPath) throw new ArgumentException("Unknown URL " + uri);

            string folder = Directory.CreateDirectory(Path.Combine(Context.DataFolder, "media")).FullName;
            using var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "external.db"));
            connection.Open();
            using (var create = connection.CreateCommand())
            {
                create.CommandText = ImagesTable;
                create.ExecuteNonQuery();
            }

            using var query = connection.CreateCommand();
            query.CommandText = "SELECT " + (projection == null ? "*" : string.Join(", ", projection)) + " FROM images"
                + (string.IsNullOrEmpty(selection) ? "" : " WHERE " + selection)
                + (string.IsNullOrEmpty(sortOrder) ? "" : " ORDER BY " + sortOrder);
            foreach (var arg in selectionArgs ?? new string[0])
                query.Parameters.Add(new SqliteParameter { Value = arg });

            using var reader = query.ExecuteReader();
            var cursor = new MatrixCursor(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray());
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                cursor.AddRow(row.Select(v => v is DBNull ? null : v).ToArray());
            }
            return cursor;
        }
    }
}
