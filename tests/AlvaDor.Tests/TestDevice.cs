using System.Collections.Generic;
using System.IO;
using MDPlattformAdapter;
using Mono.Data.Sqlite;

namespace AlvaDor.Tests
{
    // A device's data folder: the database made from the shipped schema with the device's user and options.
    internal static class TestDevice
    {
        // the tests run in the culture of the app's devices (German, Austria), as the host runs the app
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void DeviceCulture() =>
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("de-AT");

        /// <summary>
        /// This resolves from the folder holding AlvaDor.sln, so the tests read the shipped schema
        /// and not a copy.
        /// </summary>
        public static string Schema => Path.Combine(Root(), "Assets", "PChim.sql");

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
            // The name PDA1 must match ANWENDER.NAME and the PDA1 in the sync's file names.
            File.WriteAllLines(Path.Combine(app, "Config.txt"), new[] { "4711", "PDA1" });
            Execute(dir, File.ReadAllText(Schema) + @"
                INSERT INTO ANWENDER (ID, NAME, AKTIV, IDRANGE, AKT_G, TYP, JAHR) VALUES (1, 'PDA1', 'J', 3, 3000, '5', 2026);
                INSERT INTO OPTIONS (ID, NAME, WERT) VALUES (1, 'DB_PCHIM', '22400');
                INSERT INTO OPTIONS (ID, NAME, WERT) VALUES (2, 'DB_LAND', '7');" + extraSql);
        }

        // the data folder of the README's recipe ("Run the app"): its SQL after the schema, the files and folders it writes
        public static void CreateFromReadme(string dir)
        {
            var lines = File.ReadAllLines(Path.Combine(Root(), "README.md"));
            // If the marker is missing, FindIndex gives -1 and start becomes 0.
            int start = System.Array.FindIndex(lines, l => l.Contains("cat <<SQL;")) + 1;
            int end = System.Array.FindIndex(lines, start, l => l.Trim() == "SQL");
            var today = System.DateTime.Today;
            // The README's rows are dated today, so they appear in today's work list. $M has no
            // leading zero: March gives "3".
            string Expand(string text) => text.Replace("$T", today.ToString("yyyy-MM-dd")).Replace("$Y", today.Year.ToString()).Replace("$M", today.Month.ToString());
            var app = Directory.CreateDirectory(Path.Combine(AppDir(dir), "SDF")).Parent.FullName;
            Directory.CreateDirectory(Path.Combine(app, "PDF"));
            File.WriteAllLines(Path.Combine(app, "Config.txt"), new[] { "4711", "PDA1" });
            Execute(dir, File.ReadAllText(Schema) + Expand(string.Join("\n", lines[start..end])));
            // Scanning starts at the heredoc's closing line.
            foreach (var line in lines[end..])
            {
                // This matches `echo 'text' > $A/file`. Group 3 is the path below the app folder,
                // and the newline is appended as echo does.
                var echo = System.Text.RegularExpressions.Regex.Match(line, @"^\s*echo (['""])(.*)\1 > \$A/(\S+)$");
                if (echo.Success)
                    File.WriteAllText(Path.Combine(app, echo.Groups[3].Value), echo.Groups[2].Value + "\n");
                if (line.Trim().StartsWith("mkdir -p $A/"))
                    foreach (var folder in line.Trim().Substring(9).Split(' '))
                        Directory.CreateDirectory(Path.Combine(app, folder.Substring(3)));
            }
        }

        public static PlattformAdapterAndroid Start(string dir, string extraSql = "")
        {
            Android.Content.Context.DataFolder = dir;
            Create(dir, extraSql);
            return PlattformAdapterAndroid.NewInstance();
        }

        // takes the work list's row on the host's screen: a tap selects it, a tap on the selected row takes it (the list
        // keeps the entry selected last while the process lives: FragmentArbeitsliste._lastSelected)
        public static string Take(AndroidHost.Host host, int row)
        {
            // A selected row shows as ">row:". When the row is not selected, the first pick
            // selects it and the second takes it.
            if (!host.Execute("screen").Contains($"\n  >{row}: "))
                host.Execute($"pick android:list {row}");
            return host.Execute($"pick android:list {row}");
        }

        // the data folder goes once the app's background work (the sync it starts after a closed visit) is done with it
        public static void Delete(string dir)
        {
            // After 40 retries of 250 ms (about 10 s), the next IOException is thrown to the
            // caller.
            for (int i = 0; ; i++)
                try { Directory.Delete(dir, true); return; }
                catch (IOException) when (i < 40) { System.Threading.Thread.Sleep(250); }
        }

        public static void Execute(string dir, string sql)
        {
            using var db = Open(dir);
            using var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            // A whole script, schema included, runs in one ExecuteNonQuery.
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
