/*
 * Declares the contract for a non-generic record list bound to a table description and a database
 * connection. The list can load records, find, locate and filter them, make new items or clones,
 * and post changes, optionally inside a transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorleVel;

namespace MeldaVex.DBConnection
{
    public interface IRecordList : IList
    {
        TableDescription Table { get; }
        IDbConnectionModul DbConn { get; }
        bool Load();
        void RemoveItem(IRecBase item);
        void DeleteItem(IRecBase item);
        IRecBase FindItem(IRecBase item);
        IRecBase GetNewItem();
        IRecBase Locate(string propName, object propValue);
        IRecBase Locate(List<string> props, object propValue);
        IRecBase LocateStr(string propName, string propValue);
        /// <summary>
        /// Filter returns another IRecordList, so a filtered result can be filtered again or
        /// posted.
        /// </summary>
        IRecordList Filter(string propName, object propValue);
        IRecordList Filter(string propName, string compOp, object propValue);
        IRecordList Filter(List<string> props, object propValue);
        IRecordList Clone();
        bool Post();

        bool Post(IDataTransaction trans, bool ignoreerrors = false);
        
        /// <summary>
        /// Each Do method is paired with the event declared after it and receives the record, the
        /// property name and the new value.
        /// </summary>
        void DoBeforeLoad(IRecordList recList, IDataTransaction trans);
        void DoOnRecordChanged(IRecBase recordBase, string propName, object propValue);

        event EventHandler<ChangedEventArgs<IRecBase>> OnRecordChanged;

        void DoOnTriggeredPropertyChanged(IRecBase recordBase, string propName, object propValue);

        event EventHandler<ChangedEventArgs<IRecBase>> OnTriggeredPropertyChanged;
    }
}
