/*
 * Loads the object pool table when constructed and brings the entries of one pool in line with the
 * work list held by DmArbeitsliste. WriteListToPool reads the pool's entries inside one
 * transaction, can mark them all deleted, adds an entry for each work-list object that matches no
 * loaded entry, then posts and commits. When the pool is not cleared, entries whose objects appear
 * in the disabled list are then deleted and posted again on the same transaction. Each changed
 * record is written through the PostChanges handler. DmArbeitsliste must be set before
 * WriteListToPool runs.
 */
using System;
using System.Linq;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
    public class DataModulPool : DataModulBase
    {
        private readonly TableCollection tableDefinition = new Tables.TablesLogin();

        public DataModulPool(DbController cont) : base(cont)
        {
            Objektpool = new RecordList<RecordKennung>();
            var table = tableDefinition.GetTableDescription("OBJEKTPOOL");
            DbConn.QuickFill(table, Objektpool);
        }

        public RecordList<RecordKennung> Objektpool { get; }

        public DataModulArbeitsliste DmArbeitsliste { get; set; }

        public void WriteListToPool(int poolId, bool clearPool)
        {
            var records = new RecordList<RecordPoolobjekt>();
            // Must be attached before any Post, since each changed record is written through this
            // handler.
            records.PostChanges += PoolobjektsOnPostChanges;

            var table = tableDefinition.GetTableDescription("POOLOBJEKT");
            // Limits the fill to the entries of the requested pool.
            table.GetParameterByName("@PoolId").Value = poolId;

            using (var conn = DbConn.OpenDataConnection())
            using (var transaction = conn.GetDataTransaction(false))
            {
                transaction.Fill(table, records);
                // Walks backwards so that, if Delete removes an entry, the indices still to be
                // visited don't shift.
                if (clearPool)
                    for (var i = records.Count - 1; i >= 0; i--)
                    {
                        records.Delete(records[i]);
                    }

                try
                {
                    // Example: pool holds A and B, work list holds B and C, so only C gets a new
                    // entry.
                    var dummy = DmArbeitsliste.GetArbeitsliste().Where(
                            record => records.Any(p => p.Objekt.Equals(record.Objekt)) == false)
                        .ToList();
                    foreach (var item in dummy)
                    {
                        // Ids come from the open transaction, so each new entry draws its own id
                        // there.
                        var pool = new RecordPoolobjekt() { Id = GetNextId(transaction), Objekt = item.Objekt, Poolid = poolId };
                        records.Add(pool);
                    }

                    records.Post(transaction, false);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes the fill's deletions and additions; the method still goes on to the
                    // disabled-list step.
                    transaction.Rollback();
                    Controller.HandleException(ex);
                    Controller.DisplayMessage("Fehler beim Schreiben der Objekte ins Objektpool!", "Fehler");
                }

                if (clearPool == false)
                {
                    try
                    {
                        // ToArray takes the matches before any deletion changes the list.
                        var toDelete = records.Where(record => DmArbeitsliste.GetDisabledListe()
                                .Any(p => p.Objekt.Equals(record.Objekt))).ToArray();
                        for (var i = records.Count - 1; i >= 0; i--)
                        {
                            if (toDelete.Contains(records[i]))
                                records.Delete(records[i]);
                        }
                        records.Post(transaction, false);
                    }
                    catch (Exception ex)
                    {
                        Controller.HandleException(ex);
                    }
                }
            }
        }

        private bool PoolobjektsOnPostChanges(object sender, PostEventArgs<IRecBase> e)
        {
            return e.Transaction.PostUpdates(e.Record);
        }
    }
}
