using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MeldaVex.DBConnection;
using Mono.Data.Sqlite;
using Xunit;

namespace AlvaDor.Tests
{
    // The device's schema holds every table and column that the code's table descriptions name.
    public class SchemaTests
    {
        // the PC's (Firebird) statements, which the code runs only where DevInfo.Config.IsPc (the sync's preparation and
        // log writer, TableFactoryApp.GetTableAnwender), on the PC's blob database, or nowhere (no caller, no key)
        private static readonly string[] NotTheDevices =
        {
            "TablesChanges TRANSID", "TablesChanges REWRITESTATUS", "TablesChanges LOGACTIVITIES", "TablesChanges LOGFIELDS",
            "TablesChanges LOGBLOBFIELDS", "TablesChanges REWRITEPOOLLEISTUNG", "TablesChanges REWRITETERMINLEISTUNG",
            "TablesChanges SCRIPT", "TablesBlobdata EPENPDF", "TablesBlobdata EPEN", "TableFactoryApp.GetTableAnwenderPc",
            "TableFactoryApp.GetTableAnwenderLapSync", "TableFactory.GetTableJahresobjekteFix",
            // DataModulSearch, the search's module, gives SUCHOBJEKTE its own condition (DataModulSuche is not used)
            "TablesSuche SUCHOBJEKTE"
        };

        [Fact]
        public void EveryTableDescriptionsStatementPreparesAgainstTheSchema()
        {
            // the device's database (README's options): the table descriptions give the device's (mobile) form
            var dbInfo = new DbInfo(30216, true, 7);
            // Only DbInfo, int (its DbVersion) and bool (false) get a value. Any other parameter
            // yields null, which makes Fillable reject that constructor or method.
            object Argument(Type type) =>
                type == typeof(DbInfo) ? dbInfo : type == typeof(int) ? dbInfo.DbVersion : type == typeof(bool) ? false : null;
            bool Fillable(ParameterInfo[] parameters) => parameters.All(p => Argument(p.ParameterType) != null);

            // the registries: the table collections (TablesEvidenzen, ...) and the table factories' static methods
            var tables = new List<(string Source, TableDescription Table)>();
            foreach (var type in typeof(TableDescription).Assembly.GetTypes())
            {
                // Abstract and open generic collections cannot be built, so they are left out.
                if (typeof(TableCollection).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters)
                {
                    var constructor = type.GetConstructors().FirstOrDefault(c => Fillable(c.GetParameters()));
                    var collection = (TableCollection)constructor.Invoke(constructor.GetParameters().Select(p => Argument(p.ParameterType)).ToArray());
                    // X beside X_MOBILE: the code takes X_MOBILE on the device (DbLoaderAndroid, DbSchema, FieldListeCreator)
                    var names = collection.Cast<TableDescription>().Select(t => t.Name).ToList();
                    // Sources read "type name", the form NotTheDevices lists.
                    tables.AddRange(collection.Cast<TableDescription>().Where(t => !names.Contains(t.Name + "_MOBILE")).Select(t => (type.Name + " " + t.Name, t)));
                }
                // DeclaredOnly names each static method once, under the type that declares it, as
                // "Type.Method".
                foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                             .Where(m => m.ReturnType == typeof(TableDescription) && !m.ContainsGenericParameters && Fillable(m.GetParameters())))
                    tables.Add((type.Name + "." + method.Name, (TableDescription)method.Invoke(null, method.GetParameters().Select(p => Argument(p.ParameterType)).ToArray())));
            }
            // A snapshot, because tables grows in the loop. Sub-tables are added one level deep as
            // "source/name", so a NotTheDevices entry still leaves its sub-tables checked.
            foreach (var (source, table) in tables.ToList())
                tables.AddRange((table.SubTables?.Values ?? Enumerable.Empty<TableDescription>()).Select(t => (source + "/" + t.Name, t)));

            // The shipped schema runs as one command on an in-memory database, so nothing touches
            // disk.
            using var db = new SqliteConnection("Data Source=:memory:");
            db.Open();
            using (var schema = db.CreateCommand())
            {
                schema.CommandText = File.ReadAllText(TestDevice.Schema);
                schema.ExecuteNonQuery();
            }
            var errors = new List<string>();
            foreach (var (source, table) in tables.Where(t => !NotTheDevices.Contains(t.Source)))
            {
                // The select is tried only where SqlSelect is set; null or blank statements are
                // dropped.
                var statements = table.SqlExecute.Select(e => e.Command).Prepend(string.IsNullOrEmpty(table.SqlSelect) ? null : table.SelectQuery);
                foreach (var sql in statements.Where(s => !string.IsNullOrWhiteSpace(s)))
                {
                    // EXPLAIN compiles without running the statement. An unknown table or column
                    // fails, no row changes, and NULL suffices for every parameter.
                    using var cmd = db.CreateCommand();
                    // FieldListeCreator writes the table's name in place of @TableName (PRAGMA takes no parameter)
                    cmd.CommandText = "EXPLAIN " + sql.Replace("@TableName", "OPTIONS");
                    // Every @name or :name is bound once, whatever its case.
                    foreach (var name in Regex.Matches(sql, @"[@:]\w+").Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase))
                        cmd.Parameters.Add(new SqliteParameter(name, DBNull.Value));
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Every failing statement is collected with its source, so one run lists
                        // all of them.
                        errors.Add($"{source}: {e.Message.Replace('\n', ' ')}\n    {Regex.Replace(sql, @"\s+", " ")}");
                    }
                }
            }
            // With no descriptions found, the loop above would pass on nothing; more than 100
            // shows the registries were read.
            Assert.True(tables.Count > 100, $"{tables.Count} table descriptions");
            Assert.True(errors.Count == 0, $"{errors.Count} statements fail:\n" + string.Join("\n", errors));
        }
    }
}
