using System.Linq;
using JALVORO.Engine;
using JALVORO.Engine.SQLCommFolder;
using MeldaVex.DBLoader;
using ValreVio;
using Xunit;

namespace AlvaDor.Tests
{
    // The sync with the office: a device built as the program builds it, the FTP server (Debian's pyftpdlib) on 127.0.0.1,
    // the office's end replaced by stubs/OfficeSync; then the rules the sync rests on.
    public class SyncTests
    {
        [Fact]
        public void TablesWithBlobsAndChainedTables()
        {
            // the office's log of a table with blob fields has a second part (LOGBLOBFIELDS)
            Assert.False(DataCheckTables.HasBlobs((int)eTables.TablePartei));
            Assert.True(DataCheckTables.HasBlobs((int)eTables.TableObjekt));

            // a new planned service takes the planned values along, an update does not
            var insert = new RecordChange { Tabid = (short)eTables.TablePlanleistung, State = 11 };
            var chained = DataCheckTables.GetChainedTables(insert).Cast<MeldaVex.DBConnection.TableDescription>().Single();
            Assert.Contains("FROM PLANLEISTUNG WHERE ID=@PLANLEISTUNG", chained.SqlSelect);
            Assert.Equal("@PLANLEISTUNG", chained.Parameters.Single().Name);
            Assert.Null(DataCheckTables.GetChainedTables(new RecordChange { Tabid = (short)eTables.TablePlanleistung, State = 12 }));
            Assert.Null(DataCheckTables.GetChainedTables(new RecordChange { Tabid = (short)eTables.TableObjekt, State = 11 }));
        }

        [Fact]
        public void SqlSyntaxOfTheOfficeDatabase()
        {
            // the office's database knows neither INSERT OR IGNORE nor double quotes; such a command may fail
            var sql = SqlSyntaxChanger.ChangeSyntax("INSERT OR IGNORE INTO PoolObjekt(ID, Objekt) VALUES (1, \"1001\")", false);
            Assert.Equal("INSERT INTO PoolObjekt(ID, Objekt) VALUES (1, '1001')", string.Join(" ", sql.Sql.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)));
            Assert.True(sql.IgnoreError);
            Assert.Equal("DELETE FROM X; INSERT INTO Y VALUES (1)", SqlSyntaxChanger.ChangeSyntax("DELETE FROM X; INSERT OR IGNORE INTO Y VALUES (1)", false).Sql);
            Assert.False(SqlSyntaxChanger.ChangeSyntax("UPDATE X SET A=\"b\"", false).IgnoreError);

            // the device's SQLite takes it as it is
            var mobile = SqlSyntaxChanger.ChangeSyntax("INSERT OR IGNORE INTO Y VALUES (\"a\")", true);
            Assert.Equal("INSERT OR IGNORE INTO Y VALUES (\"a\")", mobile.Sql);
            Assert.False(mobile.IgnoreError);

            // insert-or-update of the office: the set fields of the record, matched by the given keys
            var upsert = SqlSyntaxChanger.CreateInsertOrUpdate("ANWENDER", "NAME", new DiAnwender { Name = "PDA1", Idrange = 3 });
            Assert.StartsWith("UPDATE OR INSERT into ANWENDER (", upsert);
            Assert.Contains("NAME, AKTIV, IDRANGE", upsert);
            Assert.DoesNotContain("LASTSYNC", upsert);
            Assert.EndsWith("MATCHING(NAME)", upsert);
        }
    }
}
