/*
 * Contract that every database record implements: its change state, its links to table, list,
 * master, owner and sub-records, and the hooks DataTransaction calls while reading and writing.
 * Values are reached by property name, which lets commands bind a record's values to parameters of
 * the same name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Schnittstelle aller Datensätze der Datenbank (RecordBase)
    /// </summary>
    public interface IRecBase : IRec
    {
        /// <summary>
        /// PostUpdates writes nothing for None and uses the Updated statements for UpdateOrInsert.
        /// </summary>
        RecordBase.UpdateStates UpdateState { get; set; }
        TableDescription Table { get; set; }
        IRecordList RecordList { get; set; }
        IRecBase MasterRecord { get; set; }
        IRecBase OwnerRecord { get; set; }
        object AuxilaryData { get; set; }
        bool IsSelected { get; set; }
        Dictionary<string, IRecBase> SubRecords { get; }
        NamedItemCollection<SqlParameterData> ChangedRecords { get; }

        event GetObjectEventHandler OnGetExternalObject;

        void Cancel();
        /// <summary>
        /// Returning false stops PostUpdates before any SQL runs.
        /// </summary>
        bool DoBeforePost(IWorkingDataTransaction trans);
        bool DoAfterPost(IWorkingDataTransaction trans);
        /// <summary>
        /// The array holds the record's table first and its sub-tables after it, each with the
        /// column index where it starts; Refresh passes null.
        /// </summary>
        void LoadFromReader(IDataReader reader, TableDescription[] array);
        bool LoadProperty(IDataReader reader, string propName, int index);
        bool Refresh(IDataTransaction trans);
        void LoadProperties();
        object GetValue(string paramName);
        object GetValue(List<string> properties);
        /// <summary>
        /// Asked with the parameter name minus its @; null lets the command fall back to the
        /// table's parameter value.
        /// </summary>
        object GetValueIC(string paramName);
        object GetValidValue(string paramName);
        void SetValue(string paramName, object value);
        bool SetValueIC<T>(T value, string paramName);
        bool UpdateSubValue<T>(string paramName, List<string> subtables, T value);
        bool IsValidValue(object value, string paramName);
        string HandleEntityError(string constraint, Exception exception);
        void CopyFrom(IRecBase rec);
        void CopyValues(IRecBase rec);
        void CopyValues(IRecBase rec, IList<string> excludedProperties);
        void Merge(IRecBase source);
        int GetKeyId();
        T GetData<T>() where T : DiBase;
        void EnableChanging();
        void DisableChanging();
    }
}
