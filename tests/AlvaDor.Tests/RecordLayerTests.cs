/*
 * Tests insert, update and delete of an ORT record through the device's SQLite record layer. Each
 * test starts a fresh device database in its own temporary folder. Every write runs inside
 * ExecuteDbTransaction and is checked two ways: ReadOrt reloads the table, and ChangeStates reads
 * that record's change log. The second test checks that a statement failing after a successful
 * write leaves neither the row nor its log entry.
 */
using System;
using System.IO;
using System.Linq;
using MDPlattformAdapter;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using QuaneNo.Base;
using ValreVio;
using TableFactory = QuaneNo.Base.TableFactory;
using Xunit;

namespace AlvaDor.Tests
{
    // The record layer on SQLite as PlattformAdapterAndroid joins it: AndroidConfiguration, DbConnectionModulSqLite, DbLoaderAndroid.
    [Collection("Android data folder")]
    public class RecordLayerTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-rec-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly PlattformAdapterAndroid adapter;

        public RecordLayerTests()
        {
            adapter = TestDevice.Start(dir);
        }

        public void Dispose() => Directory.Delete(dir, true);

        private EOrt ReadOrt(int id)
        {
            var list = new RecordList<EOrt>();
            // QuickFill loads every row of the table, so FirstOrDefault returns null when the id
            // is absent; the delete and rollback checks rely on that null.
            adapter.DbConn.QuickFill(TableFactory.GetTableOrt(adapter.DevInfo.DbLoader.DbVersion), list);
            return list.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Ordering by ID lists the states in the order the writes happened, here 1, 2 and 4 for
        /// insert, update and delete.
        /// </summary>
        private short[] ChangeStates(int id) =>
            TestDevice.Query(dir, "SELECT STATE FROM CHANGES WHERE TABID=54 AND REFERENZID=" + id + " ORDER BY ID").Select(Convert.ToInt16).ToArray();

        [Fact]
        public void InsertUpdateDeleteReadBackAndAreLoggedInChanges()
        {
            Assert.Equal("PDA1", adapter.DevInfo.DbLoader.DieserAnwender.Name);
            var ort = new EOrt { Table = TableFactory.GetTableOrt(adapter.DevInfo.DbLoader.DbVersion) };
            Assert.True(adapter.DbConn.ExecuteDbTransaction(trans =>
            {
                ort.Id = adapter.DevInfo.DbLoader.GetNextId(trans);
                ort.Plz = "8010";
                ort.Ort = "Graz";
                return trans.PostUpdates(ort.Table, ort);
            }));
            var id = ort.Id.Value;
            // The first id GetNextId hands out on the freshly started database.
            Assert.Equal(3001, id);
            Assert.Equal("Graz", ReadOrt(id).Ort);
            Assert.Equal(new short[] { 1 }, ChangeStates(id));

            ort.Ort = "Leoben";
            // Assigning a property is enough to mark the record Updated, so the next PostUpdates
            // writes an UPDATE.
            Assert.Equal(RecordBase.UpdateStates.Updated, ort.UpdateState);
            Assert.True(adapter.DbConn.ExecuteDbTransaction(trans => trans.PostUpdates(ort.Table, ort)));
            Assert.Equal("Leoben", ReadOrt(id).Ort);
            // The postcode that was not touched survives the update.
            Assert.Equal("8010", ReadOrt(id).Plz);

            // Deletion is requested only through the state; the same PostUpdates call then removes
            // the row.
            ort.UpdateState = RecordBase.UpdateStates.Deleted;
            Assert.True(adapter.DbConn.ExecuteDbTransaction(trans => trans.PostUpdates(ort.Table, ort)));
            Assert.Null(ReadOrt(id));
            Assert.Equal(new short[] { 1, 2, 4 }, ChangeStates(id));
            // the ids used are stored for the device, so a restart goes on after them
            Assert.True(Convert.ToInt32(TestDevice.Query(dir, "SELECT AKT_G FROM ANWENDER WHERE NAME='PDA1'").Single()) > id);
        }

        [Fact]
        public void AFailingStatementRollsTheTransactionBack()
        {
            IDataTransaction failed = null;
            var ort = new EOrt { Table = TableFactory.GetTableOrt(adapter.DevInfo.DbLoader.DbVersion), Id = 77, Ort = "Weiz" };
            Assert.False(adapter.DbConn.ExecuteDbTransaction(trans =>
            {
                failed = trans;
                // Because of &&, the bad statement runs only after the insert succeeded, so the
                // rollback has a written row and a change entry to undo.
                return trans.PostUpdates(ort.Table, ort) && trans.ExecuteCommand(new SqlCommand("UPDATE KEINETABELLE SET X=1"));
            }));
            // The captured transaction still carries its error handler after ExecuteDbTransaction
            // has returned false.
            Assert.Contains("KEINETABELLE", failed.ErrorHandler.LastException.Message, StringComparison.OrdinalIgnoreCase);
            Assert.Null(ReadOrt(77));
            Assert.Empty(ChangeStates(77));
        }
    }
}
