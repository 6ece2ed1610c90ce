using System.Collections.Generic;
using System.IO;
using MDPlattformAdapter;
using Mono.Data.Sqlite;

namespace AlvaDor.Tests
{
    // A device's data folder: the database made from the shipped schema with the device's user and options.
    internal static class TestDevice
    {
        public static string Schema => Path.Combine(Root(), "001_AlvaDor", "src", "Assets", "PChim.sql");

        public static string AppDir(string dir) => Path.Combine(dir, "files", "AppChim");

        public static string Root()
        {
            var d = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "AlvaDor.sln"))) d = d.Parent;
            return d.FullName;
        }

        // data folder with Config.txt (device id, name) and SDF/PChim.db; extra SQL is run after the schema
        public static void Create(string dir, string extraSql = "")
        {
            var app = Directory.CreateDirectory(Path.Combine(AppDir(dir), "SDF")).Parent.FullName;
            File.WriteAllLines(Path.Combine(app, "Config.txt"), new[] { "4711", "PDA1" });
            Execute(dir, File.ReadAllText(Schema) + @"
                INSERT INTO ANWENDER (ID, NAME, AKTIV, IDRANGE, AKT_G, TYP, JAHR) VALUES (1, 'PDA1', 'J', 3, 3000, '5', 2026);
                INSERT INTO OPTIONS (ID, NAME, WERT) VALUES (1, 'DB_PCHIM', '22400');
                INSERT INTO OPTIONS (ID, NAME, WERT) VALUES (2, 'DB_LAND', '7');" + extraSql);
        }

        public static PlattformAdapterAndroid Start(string dir, string extraSql = "")
        {
            Android.Content.Context.DataFolder = dir;
            Create(dir, extraSql);
            return PlattformAdapterAndroid.NewInstance();
        }

        public static void Execute(string dir, string sql)
        {
            using var db = Open(dir);
            using var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        public static List<object> Query(string dir, string sql)
        {
            using var db = Open(dir);
            using var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            var rows = new List<object>();
            using var reader = cmd.ExecuteReader();
            while (reader.Read()) rows.Add(reader.GetValue(0));
            return rows;
        }

        private static SqliteConnection Open(string dir)
        {
            var db = new SqliteConnection("Data Source=" + Path.Combine(AppDir(dir), "SDF", "PChim.db"));
            db.Open();
            return db;
        }
    }
}
