// Stand-in for the Android platform (the media provider behind Android.Provider.MediaStore, new pictures): no Android
// runs here; as on Android, an inserted picture is a row whose file lies in its relative path (under media in the data
// folder) by its display name, and its URI ends with the row's id.
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Mono.Data.Sqlite;

namespace Android.Provider
{
    internal static partial class MediaStoreProvider
    {
        internal static Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            if (uri.Path != ImagesPath) throw new ArgumentException("Unknown URL " + uri);
            var row = values.ValueSet.ToDictionary(v => v.Key, v => v.Value);
            string folder = Path.Combine(Context.DataFolder, "media");
            // Android rejects a relative path outside the folders allowed for images, such as
            // Pictures or DCIM; no such check is made here.
            row["_data"] = Path.Combine(folder, row.TryGetValue("relative_path", out var relative) ? relative?.ToString() ?? "" : "",
                row.TryGetValue("_display_name", out var name) ? name?.ToString() : Guid.NewGuid().ToString("N"));

            using var connection = Open();
            using var insert = connection.CreateCommand();
            insert.CommandText = $"INSERT INTO images ({string.Join(", ", row.Keys)}) VALUES ({string.Join(", ", row.Keys.Select(k => "@" + k))}); SELECT last_insert_rowid()";
            foreach (var column in row)
                insert.Parameters.Add(new SqliteParameter("@" + column.Key, column.Value));
            long id = (long)insert.ExecuteScalar();
            return Android.Net.Uri.Parse(uri + "/" + id);
        }

        // the file of the picture with the URI's id
        internal static string DataOf(Android.Net.Uri uri)
        {
            using var connection = Open();
            using var query = connection.CreateCommand();
            query.CommandText = "SELECT _data FROM images WHERE _id = @id";
            query.Parameters.Add(new SqliteParameter("@id", long.Parse(uri.Path.Substring(uri.Path.LastIndexOf('/') + 1))));
            return query.ExecuteScalar() as string ?? throw new Java.IO.FileNotFoundException("No entry for " + uri);
        }

        static SqliteConnection Open()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Context.DataFolder, "media")).FullName;
            var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "external.db"));
            connection.Open();
            using var create = connection.CreateCommand();
            create.CommandText = ImagesTable;
            create.ExecuteNonQuery();
            return connection;
        }
    }
}
