/*
 * Holds the records of one table as a list that loads through a connection module or a transaction
 * and writes changes back. Delete takes records out of the list and queues those already in the
 * database in DeletedItems, marked Deleted. Post writes those queued deletions first, then every
 * record whose UpdateState is not None, and then empties DeletedItems. Filter and Clone build new
 * lists with the same DbConn, Table and items. Record changes are passed on as events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Liste von Datensätzen einer Tabelle, lädt und schreibt über das Datenbankmodul
    /// </summary>
    public partial class RecordList<T> : List<T>, IRecordList, IRecordListSource
    {
        #region constructors
        public RecordList()
        {
        }

        public RecordList(IDbConnectionModul dbConn, TableDescription table)
        {
            DbConn = dbConn;
            Table = table;
        }

        /// <summary>
        /// Fills the list at once when a transaction is given, but DbConn stays null, so a later
        /// parameterless Load or Post returns false until SetSource supplies a connection.
        /// </summary>
        public RecordList(IDataTransaction trans, TableDescription table)
        {
            Table = table;
            trans?.Fill(table, this);
        }
        #endregion

        #region properties
        public TableDescription Table { get; set; }
        public IDbConnectionModul DbConn { get; set; }

        // gelöschte Datensätze, die beim nächsten Post aus der Datenbank entfernt werden
        public List<T> DeletedItems { get; } = new List<T>();

        public event EventHandler<ChangedEventArgs<IRecBase>> OnRecordChanged;
        public event EventHandler<ChangedEventArgs<IRecBase>> OnTriggeredPropertyChanged;
        public event PostChangesEventHandler OnPostChanges;
        #endregion

        #region Load
        public bool Load()
        {
            // Without a connection module or a table nothing is loaded and the result is false.
            if (DbConn == null || Table == null)
                return false;
            return DbConn.QuickFill(Table, this);
        }

        // ohne Transaktion (null) lädt die Liste über ihre Verbindung
        public bool Load(IDataTransaction trans)
        {
            // A null transaction falls back to Load(), which uses DbConn; otherwise the
            // transaction fills the list with Table.
            return trans == null ? Load() : trans.Fill(Table, this);
        }

        // vor dem Laden dieser oder einer abhängigen Liste (recList): die Empfänger bereiten deren Tabelle vor
        public virtual void DoBeforeLoad(IRecordList recList, IDataTransaction trans)
        {
            // Only the list that is itself being loaded drops its records and pending deletions;
            // for a dependent list this list only passes the event on, with the dependent list
            // inside the event arguments.
            if (ReferenceEquals(recList, this))
            {
                Clear();
                DeletedItems.Clear();
            }
            OnBeforeLoad?.Invoke(this, new BeforeLoadEventArgs(recList, trans));
        }

        public void SetSource(IDbConnectionModul dbConn, TableDescription table)
        {
            // Fills only what is still missing: a connection or table already set is kept and the
            // arguments are ignored.
            DbConn = DbConn ?? dbConn;
            Table = Table ?? table;
        }
        #endregion

        #region Items
        public IRecBase GetNewItem()
        {
            // Uses the table's record type, falling back to T; the cast throws if that type does
            // not implement IRecBase. The new record is linked to this list but not added to it,
            // and is marked Inserted so that Post writes it as a new row.
            var rec = (IRecBase)Activator.CreateInstance(Table?.RecordType ?? typeof(T));
            rec.Table = Table;
            rec.RecordList = this;
            rec.UpdateState = RecordBase.UpdateStates.Inserted;
            return rec;
        }

        public void RemoveItem(IRecBase item)
        {
            // Only takes the record out of the list; unlike DeleteItem it is not queued, so Post
            // never deletes it from the database.
            Remove((T)item);
        }

        public void DeleteItem(IRecBase item)
        {
            Delete((T)item);
        }

        public void Delete(T item)
        {
            var rec = (IRecBase)item;
            // An item not in the list changes nothing. A record still marked Inserted never
            // reached the database and is simply dropped; any other record is marked Deleted and
            // queued for the next Post.
            if (Remove(item) && rec.UpdateState != RecordBase.UpdateStates.Inserted)
            {
                rec.UpdateState = RecordBase.UpdateStates.Deleted;
                DeletedItems.Add(item);
            }
        }

        public IRecBase FindItem(IRecBase item)
        {
            if (item == null)
                return null;
            var key = item.GetKeyId();
            // The key is computed once; the first record in list order that is the same object or
            // has the same key id wins, and null is returned when none match.
            return this.Cast<IRecBase>().FirstOrDefault(p => ReferenceEquals(p, item) || p.GetKeyId() == key);
        }

        public IRecBase Locate(string propName, object propValue)
        {
            // Returns the first record whose property value IsEqual to propValue, or null.
            return this.Cast<IRecBase>().FirstOrDefault(p => p.GetValueIC(propName).IsEqual(propValue));
        }

        public IRecBase Locate(List<string> props, object propValue)
        {
            return this.Cast<IRecBase>().FirstOrDefault(p => p.GetValue(props).IsEqual(propValue));
        }

        public IRecBase LocateStr(string propName, string propValue)
        {
            // Compares the text form ignoring case; a record whose value is null matches only a
            // null propValue.
            return this.Cast<IRecBase>().FirstOrDefault(p => string.Equals(p.GetValueIC(propName)?.ToString(), propValue, StringComparison.OrdinalIgnoreCase));
        }

        public IRecordList Filter(string propName, object propValue)
        {
            return Select(p => p.GetValueIC(propName).IsEqual(propValue));
        }

        public IRecordList Filter(string propName, string compOp, object propValue)
        {
            return Select(p => Compare(p.GetValueIC(propName), compOp, propValue));
        }

        public IRecordList Filter(List<string> props, object propValue)
        {
            return Select(p => p.GetValue(props).IsEqual(propValue));
        }

        public IRecordList Clone()
        {
            return Select(p => true);
        }

        private RecordList<T> Select(Func<IRecBase, bool> predicate)
        {
            // The result shares DbConn and Table and holds the same items as this list, but none
            // of its event handlers and none of its pending deletions.
            var result = new RecordList<T>(DbConn, Table);
            result.AddRange(this.Where(p => predicate((IRecBase)p)));
            return result;
        }

        private static bool Compare(object value, string compOp, object propValue)
        {
            // Equality operators go through IsEqual and also work with null values; ordering
            // operators below need both values to be non-null.
            if (compOp == "=" || compOp == "==")
                return value.IsEqual(propValue);
            if (compOp == "<>" || compOp == "!=")
                return !value.IsEqual(propValue);
            if (value == null || propValue == null)
                return false;
            // CompareTo is used only when both values have the same runtime type; otherwise the
            // text forms are compared ignoring case. For example, int 10 against int 9 compares as
            // greater, but int 10 against long 9 compares "10" with "9" and counts as smaller.
            int cmp = value is IComparable c && value.GetType() == propValue.GetType()
                ? c.CompareTo(propValue)
                : string.Compare(value.ToString(), propValue.ToString(), StringComparison.OrdinalIgnoreCase);
            switch (compOp)
            {
                case "<": return cmp < 0;
                case "<=": return cmp <= 0;
                case ">": return cmp > 0;
                case ">=": return cmp >= 0;
                // An operator that is none of the known ones throws here, but only when both
                // values are non-null; with a null operand it has already returned false.
                default: throw new ArgumentException("Unbekannter Vergleich " + compOp, nameof(compOp));
            }
        }
        #endregion

        #region Post
        public bool Post()
        {
            if (DbConn == null)
                return false;
            // Runs the whole Post inside a transaction opened by the connection module; without a
            // connection nothing is written and the result is false.
            return DbConn.ExecuteDbTransaction(trans => Post(trans));
        }

        public bool Post(IDataTransaction trans, bool ignoreerrors = false)
        {
            var result = true;
            // The records are copied into a snapshot first, so changes to the list during posting
            // do not disturb the loop. Deletions are written before updates and inserts.
            foreach (var item in DeletedItems.Cast<IRecBase>().Concat(this.Cast<IRecBase>().Where(p => p.UpdateState != RecordBase.UpdateStates.None)).ToList())
            {
                // ein hinzugefügter Datensatz wird in die Tabelle der Liste geschrieben
                if (item.Table == null)
                    item.Table = Table;
                // A registered PostChanges handler replaces trans.PostUpdates completely; with
                // several handlers only the return value of the last one invoked decides.
                var posted = OnPostChanges != null
                    ? OnPostChanges(this, new PostEventArgs<IRecBase>(trans, item))
                    : trans.PostUpdates(item.Table ?? Table, item);
                if (!posted)
                {
                    result = false;
                    // Without ignoreerrors the first failure returns at once and DeletedItems
                    // keeps its records for the next attempt. With ignoreerrors the loop
                    // continues, the result is false, and DeletedItems is still cleared.
                    if (!ignoreerrors)
                        return false;
                }
            }
            DeletedItems.Clear();
            return result;
        }
        #endregion

        #region change notification
        public void DoOnRecordChanged(IRecBase recordBase, string propName, object propValue)
        {
            OnRecordChanged?.Invoke(this, new ChangedEventArgs<IRecBase>(recordBase, propName, propValue));
        }

        public void DoOnTriggeredPropertyChanged(IRecBase recordBase, string propName, object propValue)
        {
            OnTriggeredPropertyChanged?.Invoke(this, new ChangedEventArgs<IRecBase>(recordBase, propName, propValue));
        }
        #endregion
    }
}
