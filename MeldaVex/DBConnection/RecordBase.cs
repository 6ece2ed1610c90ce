/*
 * RecordBase is the base for record objects that track their own edit state. UpdateState starts as
 * Inserted for new objects or None for loaded ones, and becomes Updated when property setters
 * report changes through SetPropValue and Changed, which also log each change as a
 * SqlParameterData in ChangedRecords. LoadFromReader fills this record, and any chained
 * sub-records, from one reader row, then resets the state so that loading does not count as an
 * edit. The reflection accessors GetValueIC, SetValueIC and UpdateSubValue reach properties by
 * name or by dotted path. A change in a sub-record marks its master, and resetting a master to
 * None resets its sub-records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using LorleVel;
using BraneRa;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace MeldaVex.DBConnection
{
	/// <summary>
	/// This is the base class for all database record classes
	/// </summary>
	[Serializable()]
	public class RecordBase : IRecBase, IRec
	{
		#region UpdateState

		/// <summary>
		/// updatestaes define to describe the available results of the current record state
		/// </summary>
		public enum UpdateStates
		{
			/// <summary>
			/// there is no state because it was read from the database (or not initalized)
			/// </summary>
			None = 0,
			/// <summary>
			/// this record is subjected to be inserted on calling post
			/// </summary>
			Inserted = 1,
			/// <summary>
			/// updated record
			/// </summary>
			Updated = 2,
			/// <summary>
			/// deleted record. Not yet realized
			/// </summary>
			Deleted = 4,
			// Namen der Synchronisation: SyncInput schreibt den Zustand einer eingetragenen Änderung, RecordExists macht aus Insert ein Update oder Insert
			INSERT = Inserted, UPDATE = Updated, SyncInput = Updated, RecordExists = UpdateOrInsert,
			/// <summary>
			/// Record to be updated or inserted depending on the key value
			/// </summary>
			UpdateOrInsert = 3,
			// Namen, unter denen die Datenmodule die Zustände führen (Synchronized: wie gelesen)
			NeedsInsert = Inserted, Added = Inserted, Synchronized = None,
			// Namen, unter denen die Aufrufer die Zustände führen
			Unchanged = None, Insert = Inserted, Modified = Updated, NEW = Inserted, New = Inserted, Update = Updated, Changed = Updated, Delete = Deleted,
			// Namen, unter denen Parser und Befunddatensätze die Zustände führen (FromUser: vom Benutzer geändert, FromExtern: nicht aus der Datenbank)
			Same = None, UnChanged = None, Insertd = Inserted, FromUser = Updated, FromExtern = Inserted
		}

		/// <summary>
		/// Any conversion failure, unsupported type or null input yields None instead of an
		/// exception, because the catch swallows everything and falls through to the last return.
		/// </summary>
		public static RecordBase.UpdateStates ConvertObjectToUpdateStates(object value)
		{
			try
			{
				if (value is RecordBase.UpdateStates state)
					return state;
				// Numeric input is mapped directly, so 3 becomes UpdateOrInsert; an undefined
				// number is passed through without checking.
				if (value is int || value is short || value is long || value is byte)
					return (RecordBase.UpdateStates)Enum.ToObject(typeof(RecordBase.UpdateStates), value);
				if (value is string)
				{
					// Enum.Parse also accepts comma-joined names, so "Inserted, Updated" gives 3,
					// which is a defined value; an unknown name throws and ends as None.
					var retVal = (RecordBase.UpdateStates)Enum.Parse(typeof(RecordBase.UpdateStates), (string)value);
					if (!Enum.IsDefined(typeof(RecordBase.UpdateStates), retVal) && !retVal.ToString().Contains(","))
						throw new InvalidOperationException(string.Format("{0} is not an underlying value of the YourEnum enumeration.", value));
					return retVal;
				}

			}
			catch (Exception)
			{
			}
			return UpdateStates.None;
		}

		#endregion

		#region constructors
		/// <summary>
		/// A newly constructed record counts as Inserted; NewInstance and LoadFromReader reset it
		/// to None.
		/// </summary>
		public RecordBase()
		{
			ChangedRecords = new NamedItemCollection<SqlParameterData>();
			UpdateState = UpdateStates.Inserted;
			disabled = false;
		}
		#endregion

		#region Public behaviour

		/// <summary>
		/// The value comes from the overridable GetIsSelected and SetIsSelected hooks; the base
		/// getter always returns false and the base setter keeps nothing.
		/// </summary>
		public Boolean IsSelected
		{
			get
			{
				return GetIsSelected();
			}

			set
			{
				SetIsSelected(value);
			}
		}

		[XmlIgnore()]
		[Browsable(false)]
		public Object AuxilaryData { get; set; }
		
		[XmlIgnore()]
		[Browsable(false)]
		public IRecBase MasterRecord { get; set; }

		[XmlIgnore()]
		[Browsable(false)]
		public IRecBase OwnerRecord { get; set; }

		public virtual T GetData<T>() where T : DiBase
		{
			return null;
		}

		protected virtual DiBase CreateDataItem()
		{
			return new DiBase();
		}

		[XmlIgnore()]
		[Browsable(false)]
		public Dictionary<string, IRecBase> SubRecords { get { return subRecords; } }

		[XmlIgnore()]
		public UpdateStates UpdateState
		{
			get
			{
				return updateState;
			}
			set
			{
				// Propagation runs only on an actual change, and before the field is written.
				if (updateState != value)
				{
					// A non-None state in a sub-record copies the same state onto an unchanged
					// master, so Inserted in a child also makes the master Inserted.
					if (value != UpdateStates.None && MasterRecord != null && MasterRecord.UpdateState == UpdateStates.None)
						MasterRecord.UpdateState = value;
					// Resetting to None cascades down through every registered sub-record,
					// recursively through their setters.
					if (value == UpdateStates.None && SubRecords != null)
					{
						foreach (KeyValuePair<string, IRecBase> kv in SubRecords)
						{
							kv.Value.UpdateState = value;
						}
					}
				}
				updateState = value;
			}
		}

		[XmlIgnore()]
		public IRecordList RecordList { get; set; }
		
		[XmlIgnore()]
		[field: NonSerialized()]
		public NamedItemCollection<SqlParameterData> ChangedRecords { get; }
		
		[XmlIgnore()]
		[Browsable(false)]
		public TableDescription Table
		{
			get;
			set;
		}

		public event GetObjectEventHandler OnGetExternalObject;

		/// <summary>
		/// This writes the field directly rather than through UpdateState, so neither the master
		/// nor the sub-records are reset.
		/// </summary>
		public void Cancel()
		{
			updateState = UpdateStates.None;
			ChangedRecords.Clear();
		}

		/// <summary>
		/// stub to override to execute additional tasks before updating
		/// </summary>
		public virtual bool DoBeforePost(IWorkingDataTransaction trans)
		{
			return true;
		}

		/// <summary>
		/// stub to override to execute additional tasks after updating successful
		/// </summary>
		public virtual bool DoAfterPost(IWorkingDataTransaction trans)
		{
			return true;
		}

		/// <summary>
		/// Load all data fields from reader
		/// </summary>
		/// <param name="reader"></param>
		public void LoadFromReader(IDataReader reader, TableDescription[] array)
		{
			// The state is set to None before loading so that sub-records created during the load
			// do not push a non-None state onto this record.
			UpdateState = UpdateStates.None;
			// Without sub-tables, every reader column goes to this record; column names are
			// upper-cased before LoadProperty sees them.
			if (Table.SubTables == null)
			{
				// NO subtables to expect
				for (int i = 0; i < reader.FieldCount; i++)
					LoadProperty(reader, reader.GetName(i).ToUpper(), i);
			}
			else
			{
				if (array != null)
				{
					// array[0] describes this record's own table, and scanning starts with the
					// first sub-table at index 1.
					int j = 1;
					TableDescription nextTable = array[j];
					IRecBase curRecord = this;
					for (int i = 0; i < reader.FieldCount; i++)
					{
						// At a sub-table's FirstFieldIndex, the following columns switch to a new
						// sub-record. A DB null in that first column leaves curRecord null, so
						// that table's columns are skipped until the next boundary. Example:
						// tables starting at 3 and 6 send columns 0–2 here, 3–5 to the first
						// sub-record and 6 onward to the second.
						if (nextTable != null && i == nextTable.FirstFieldIndex)
						{
							curRecord = reader.IsDBNull(i) ? null : CreateInstance(nextTable);
							if (j < array.Length - 1)
								nextTable = array[++j];
						}
						if (curRecord != null)
							curRecord.LoadProperty(reader, reader.GetName(i).ToUpper(), i);
					}
				}
			}
			// Setters called during loading may have logged changes, so the state and
			// ChangedRecords are cleared only after AfterLoadedProperties has run.
			AfterLoadedProperties(reader);
			UpdateState = UpdateStates.None;
			ChangedRecords.Clear();
		}

		/// <summary>
		/// With no transaction this returns false; otherwise the transaction reloads this record.
		/// </summary>
		public virtual bool Refresh(IDataTransaction trans)
		{
			if (trans == null)
				return false;
			return trans.Refresh(this);
		}

		/// <summary>
		/// AfterLoadedProperties gets a null reader here, so overrides must handle null.
		/// </summary>
		public void LoadProperties()
		{
			AfterLoadedProperties(null);
		}

		public virtual bool LoadProperty(IDataReader reader, String propName, int index)
		{
			return false;
		}

		public virtual object GetValue(string paramName)
		{
			var propertyInfo = GetPropertyInfo(paramName);
			return InternalGetValue(paramName, propertyInfo);
		}

		/// <summary>
		/// Note that  GetValue() is case sensitive!
		/// </summary>
		public virtual object GetValueIC(string paramName)
		{
			try
			{
				// A dotted name such as "A.B" walks nested objects through GetPropertyValue.
				if (paramName.Contains("."))
				{
					var properties = paramName.Split('.').ToList();
					return GetPropertyValue(this, properties);
				}

				var propertyInfo = GetPropertyInfo(paramName);
				return InternalGetValue(paramName, propertyInfo);
			}
			catch (Exception ex)
			{
				// Errors are logged to the shared ErrorCollector and null is returned, so null can
				// mean either a missing value or a failure.
				ErrorCollector slog = SingletonProvider<ErrorCollector>.Instance;
				slog.Add(ex, DalnoNor.MessageStatus.smsError);
				return null;
			}
		}

		public object GetValidValue(string paramName)
		{
			var result = GetValueIC(paramName);
			return IsValidValue(result, paramName) ? result : null;
		}

		/// <summary>
		/// subtables is a path whose first entry is this record's table. Example: ["MAIN","ADR"]
		/// drops "MAIN", resolves "ADR" first as a RecordBase property and then as the SubRecords
		/// key "ADR", and sets the value there.
		/// </summary>
		public bool UpdateSubValue<T>(string paramName, List<string> subtables, T value)
		{
			var tables = new List<string>(subtables);
			if (tables.Count > 1)
			{
				tables.RemoveAt(0);
				var nextPropertyPath = GetPropertyInfo(tables[0]);
				if (!(nextPropertyPath?.GetValue(this, null) is RecordBase recBase))
				{
					if (SubRecords != null)
					{
						if (tables.Any() && SubRecords.TryGetValue(tables[0].ToUpper().Trim(), out var subRec))
							return subRec.UpdateSubValue(paramName, tables, value);
					}
				}
				else
					return recBase.UpdateSubValue(paramName, tables, value);
			}

			// The value lands on this record when the path is exhausted or no sub-record matches.
			return SetValueIC(value, paramName);
		}

		public virtual string HandleEntityError(string constraint, Exception exception)
		{
			return exception.Message;
		}

		public virtual bool SetValueIC<T>(T value, String paramName)
		{
			PropertyInfo pInfo = GetPropertyInfo(paramName);
			if (pInfo != null)
			{
				if (typeof(T) == typeof(string))
				{
					var svalue = value?.ToString();
					// An empty string on a string or Nullable property clears it to null, but only
					// when it currently holds a value, and this path adds nothing to
					// ChangedRecords. When the property is already null, conversion continues: a
					// string property receives "" and a nullable number receives null.
					if ((pInfo.PropertyType.FullName != null) && ("".Equals(svalue)))
					{
						if (pInfo.PropertyType.FullName.Equals(typeof(string).FullName) ||
							Nullable.GetUnderlyingType(pInfo.PropertyType) != null)
						{
							if (GetValueIC(paramName) != null)
							{
								InternalSetValue(paramName, pInfo, null);
								return true;
							}
						}
					}
				}

				Type setType = Nullable.GetUnderlyingType(pInfo.PropertyType);
				if (setType == null)
					setType = pInfo.PropertyType;
				Object toSet;
				// The thread culture is saved because the fallback below may switch it to
				// InvariantCulture; the finally block always restores it.
				CultureInfo lcul = Thread.CurrentThread.CurrentCulture;
				// Types without their own branch keep DbType.String in the change log.
				DbType setDbtype = DbType.String;
				try
				{
					if ((value == null) || (value is DBNull))
						toSet = null;
					else if (setType == typeof(float))
					{
						toSet = value.Equals("") ? (float?)null : value.ConvertObjectToFloat(); ;
						setDbtype = DbType.Single;
					}
					else if (setType == typeof(double))
					{
						toSet = value.Equals("") ? (double?)null : value.ConvertObjectToDouble();
						setDbtype = DbType.Double;
					}

					else if (setType == typeof(int))
					{
						toSet = value.Equals("") ? (int?)null : value.ConvertObjectToInt();
						setDbtype = DbType.Int32;
					}
					else if (setType == typeof(short))
					{
						toSet = value.Equals("") ? (short?)null : value.ConvertObjectToShort();
						setDbtype = DbType.Int16;
					}
					else if (setType == typeof(bool))
					{
						// Boolean targets get no empty-string check and go straight to the
						// converter.
						toSet = value.ConvertObjectToBoolean();
						setDbtype = DbType.Boolean;
					}
					else if (setType == typeof(UpdateStates))
					{
						toSet = ConvertObjectToUpdateStates(value);
					}
					else
					{
						try
						{
							toSet = ((value == null) || (value is DBNull)) ? null : Convert.ChangeType(value, setType);
						}
						catch
						{
							// On the first conversion failure, the conversion is retried once
							// under the invariant culture; a second failure propagates after the
							// culture is restored.
							Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
							toSet = ((value == null) || (value is DBNull)) ? null : Convert.ChangeType(value, setType);
						}
					}
				}
				finally
				{
					Thread.CurrentThread.CurrentCulture = lcul;
				}
				InternalSetValue(paramName, pInfo, toSet);
				// Only the first change of a property is logged, so a later call keeps the first
				// recorded value in ChangedRecords.
				if (!ChangedRecords.Contains(pInfo.Name))
				{
					ChangedRecords.Add(new SqlParameterData(pInfo.Name, setDbtype, 0, toSet));
				}
				return true;
			}
			// For an unknown name the base InternalSetValue receives a null PropertyInfo and does
			// nothing, but overrides may accept the name; either way the result is false.
			SetValue(paramName, value);
			return false;
		}

		public Object GetValue(List<string> properties)
		{
			return GetPropertyValue(this, properties);
		}

		public virtual void SetValue(string paramName, object value)
		{
			PropertyInfo pInfo = GetPropertyInfo(paramName);
			InternalSetValue(paramName, pInfo, value);
		}

		/// <summary>
		/// Every public property with a matching readable source is copied, including UpdateState
		/// and Table; any property that throws is skipped silently.
		/// </summary>
		public void CopyFrom(IRecBase rec)
		{
			PropertyInfo[] SetProperties = GetType().GetProperties();
			foreach (PropertyInfo SetProperty in SetProperties)
			{
				try
				{
					PropertyInfo prop = GetType().GetProperty(SetProperty.Name);
					if ((prop != null) && (prop.CanWrite))
					{
						PropertyInfo gprop = rec.GetType().GetProperty(prop.Name);
						if ((gprop != null) && (gprop.CanRead))
						{
							var value = gprop.GetValue(rec, null);
							prop.SetValue(this, value, null);
						}
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// This overload leaves UpdateState and Table untouched but copies the link properties, and
		/// an exception from any property escapes.
		/// </summary>
		public void CopyValues(IRecBase rec)
		{
			PropertyInfo[] SetProperties = GetType().GetProperties();
			foreach (PropertyInfo SetProperty in SetProperties)
			{
				PropertyInfo prop = GetType().GetProperty(SetProperty.Name);
				if ((prop != null) && (prop.CanWrite))
					if ((SetProperty.Name != "UpdateState") && (SetProperty.Name != "Table"))
					{
						PropertyInfo gprop = rec.GetType().GetProperty(prop.Name);
						if ((gprop != null) && (gprop.CanRead))
						{
							var value = gprop.GetValue(rec, null);
							prop.SetValue(this, value, null);
						}
					}
			}
		}

		/// <summary>
		/// Kopieren nur nicht ausgeschlossenen Werte
		/// </summary>
		/// <param name="rec">Quelldatensatz</param>
		/// <param name="excludedProperties">Auszuschlissende Property-Namen im Ziel</param>
		public void CopyValues(IRecBase rec, IList<string> excludedProperties)
		{
			if (rec == null)
				return;
			// With a null exclusion list, the call falls back to the overload above, which does
			// copy the link properties.
			if (excludedProperties == null)
			{
				CopyValues(rec);
				return;
			}

			// Link properties, UpdateState and Table are never copied here; excluded names are
			// compared by exact property name.
			PropertyInfo[] sourceProperties = rec.GetType().GetProperties();
			foreach (PropertyInfo sourceProperty in sourceProperties)
			{
				var targetProperty = GetType().GetProperty(sourceProperty.Name);
				if ((targetProperty != null) && (sourceProperty.CanRead) && (targetProperty.CanWrite))
					if ((sourceProperty.Name != "OwnerRecord") && (sourceProperty.Name != "MasterRecord") &&
					    (sourceProperty.Name != "RecordList") && (sourceProperty.Name != "OwnerRecord") &&
					    (sourceProperty.Name != "UpdateState") && (sourceProperty.Name != "Table") &&
					    (!excludedProperties.Contains(sourceProperty.Name)))
					{
						var value = sourceProperty.GetValue(rec, null);
						targetProperty.SetValue(this, value, null);
					}
			}
		}

		/// <summary>
		/// Fehlende Properties im Ziel Updaten
		/// </summary>
		/// <param name="source">Quelldatensatz, in dem gelesen wird.</param>
		public void Merge(IRecBase source)
		{
			// Only fields the source logged as changed are considered, and a target value is
			// filled only where it is currently null, so existing target values always win.
			foreach (SqlParameterData spd in source.ChangedRecords)
			{
				var value = GetValue(spd.Name);
				if (value == null)
					SetValue(spd.Name, source.GetValue(spd.Name));
			}
			return;
		}
		
		public virtual int GetKeyId()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// T needs a public parameterless constructor; the result is marked None because it stands
		/// for a row rather than a new insert.
		/// </summary>
		public static T NewInstance<T>(TableDescription tableDescription) where T : IRecBase
		{
			IRecBase rec = Activator.CreateInstance(typeof(T)) as IRecBase;
			if (rec == null) return default(T);
			rec.Table = tableDescription;
			rec.UpdateState = UpdateStates.None;
			return (T)rec;
		}

		public void EnableChanging()
		{
			disabled = false;
		}

		/// <summary>
		/// While disabled, Changed still approves values but neither marks the state nor logs them.
		/// </summary>
		public void DisableChanging()
		{
			disabled = true;
		}

		protected virtual void RegisterSubRecord(string name, IRecBase subRec)
		{
			try
			{
				// The dictionary is created lazily, which is why SubRecords can be null on records
				// without sub-records.
				if (SubRecords == null)
					subRecords = new Dictionary<string, IRecBase>();

				// A second registration under the same name replaces the first.
				SubRecords[name] = subRec;

				subRec.MasterRecord = this;
				// This is set after MasterRecord so that the sub-record starts unchanged; any
				// exception is swallowed.
				subRec.UpdateState = UpdateStates.None;
			}

			catch
			{
			}
		}

		protected virtual Boolean SetIsSelected(Boolean value)
		{
			return value;
		}

		protected virtual Boolean GetIsSelected()
		{
			return false;
		}

		/// <summary>
		/// Any GetObjectEventHandler subscribed to OnGetExternalObject fills e.Value; with no
		/// subscriber the result is null.
		/// </summary>
		protected Object GetExternalObject(string name, int? id)
		{
			GetObjectEventArgs e = new GetObjectEventArgs(name, id);
			if (OnGetExternalObject != null)
			{
				OnGetExternalObject(this, e);
				return e.Value;
			}

			return null;
		}

		protected Object GetExternalObject(string name)
		{
			GetObjectEventArgs e = new GetObjectEventArgs(name, null);
			if (OnGetExternalObject != null)
			{
				OnGetExternalObject(this, e);
				return e.Value;
			}

			return null;
		}

		/// <summary>
		/// Strips the table's field prefix: with prefix "KS_", "KS_ID" becomes "ID", while names
		/// without it pass through unchanged.
		/// </summary>
		protected string CheckPrefix(string propName)
		{
			if ((Table == null) || (Table.FieldPrefix == null))
				return propName;
			if (!propName.StartsWith(Table.FieldPrefix))
				return propName;
			return propName.Substring(Table.FieldPrefix.Length);
		}

		protected virtual bool IsBlob(string propName)
		{
			return false;
		}

		#endregion

		#region private methods

		private IRecBase CreateInstance(TableDescription nextTable)
		{
			IRecBase retVal = Activator.CreateInstance(nextTable.RecordType) as IRecBase;
			// A RecordType that is not an IRecBase gives null, which makes LoadFromReader skip
			// that table's columns.
			if (retVal == null)
				return null;
			retVal.Table = nextTable;
			RegisterSubRecord(nextTable.Name, retVal);
			retVal.UpdateState = UpdateStates.None;
			return retVal;
		}
		#endregion

		#region Overridables
		public virtual void LoadFromRecord(RecordBase chainedRec)
		{
		}

		/// <summary>
		/// virtual method for overriding to inspect the loaded properties after finishing load process
		/// </summary>
		/// <param name="reader">dataReader with all loaded data</param>
		protected virtual void AfterLoadedProperties(IDataReader reader)
		{
		}

		protected virtual object InternalGetValue(string paramName, PropertyInfo propertyInfo)
		{
			object retVal = null;
			if (propertyInfo != null)
			{
				retVal = propertyInfo.GetValue(this, null);
				// For fields flagged by IsBlob, the non-null value is converted from its string
				// form into a byte array.
				if (IsBlob(paramName) && retVal != null)
				{
					byte[] result = (retVal.ToString()).StringToByteArray();
					return result;
				}
			}

			return retVal;
		}

		private PropertyInfo GetPropertyInfo(string paramName)
		{
			return GetType().GetPropertyInfo(paramName);
		}

		protected virtual bool InternalCheckValue(object value, string paramName)
		{
			return true;
		}

		public virtual bool IsValidValue(object value, string paramName)
		{
			return InternalCheckValue(value, paramName);
		}

		/// <summary>
		/// SetValue private method to connect generic functionality to the record to set a certain data field
		/// </summary>
		/// <param name="paramName">name of the paramenter in the query</param>
		/// <param name="propInfo">property info object of the data field</param>
		/// <param name="value">new value to set on necessary type</param>
		protected virtual void InternalSetValue(String paramName, PropertyInfo propInfo, Object value)
		{
			if (propInfo != null)
				propInfo.SetValue(this, value, null);
		}

		private object GetPropertyValue(object record, List<string> properties)
		{
			if (properties == null)
				return null;

			// A non-empty record list is replaced by its first element; an empty list stays as it
			// is.
			if (record is IRecordList rl && rl.Count > 0)
				record = rl[0];

			if (record == null || properties.Count == 0)
				return null;
			if (properties.Count == 1)
			{
				// The last path step on a record goes through GetValueIC, so overrides and blob
				// conversion apply.
				if (record is IRecBase rb)
					return rb.GetValueIC(properties[0]);
				PropertyInfo propertyInfo = record.GetType().GetPropertyInfo(properties[0]);
				if (propertyInfo == null)
					return null;
				return propertyInfo.GetValue(record, null);
			}
			else
			{
				PropertyInfo propertyInfo = record.GetType().GetPropertyInfo(properties[0]);
				// A missing property or a null value in the middle of the path passes null down,
				// which ends the walk with null.
				return GetPropertyValue(propertyInfo?.GetValue(record, null), properties.GetRange(1, properties.Count - 1));
			}
		}

		/// <summary>
		/// Every typed overload follows the same rule: equal values return the old one without side
		/// effects; otherwise Changed decides, and a veto from OnRecordChanged keeps the old value.
		/// </summary>
		protected virtual short? SetPropValue(string propName, short? oldValue, short? newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Int16, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual short SetPropValue(string propName, short oldValue, short newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Int16, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual int? SetPropValue(string propName, int? oldValue, int? newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Int32, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual int SetPropValue(string propName, int oldValue, int newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Int32, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual string SetPropValue(string propName, string oldValue, string newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.String, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual float? SetPropValue(string propName, float? oldValue, float? newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Single, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual float SetPropValue(string propName, float oldValue, float newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Single, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual double SetPropValue(string propName, double oldValue, double newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Double, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual double? SetPropValue(string propName, double? oldValue, double? newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Double, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual bool SetPropValue(string propName, bool oldValue, bool newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Boolean, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual DateTime? SetPropValue(string propName, DateTime? oldValue, DateTime? newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.DateTime, changeState))
				return newValue;
			return oldValue;
		}
		
		protected virtual DateTime SetPropValue(string propName, DateTime oldValue, DateTime newValue, bool changeState)
		{
			if (oldValue.IsEqual(newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.DateTime, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual byte[] SetPropValue(string propName, byte[] oldValue, byte[] newValue, bool changeState)
		{
			if (MhFunctions.IsEqual(oldValue, newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Binary, changeState))
				return newValue;
			return oldValue;
		}

		protected virtual byte SetPropValue(string propName, byte oldValue, byte newValue, bool changeState)
		{
			if (MhFunctions.IsEqual(oldValue, newValue))
				return oldValue;
			if (Changed(propName, newValue, DbType.Byte, changeState))
				return newValue;
			return oldValue;
		}

		// führt auf die Überladung des Typs; ohne changeState wird die Änderung vermerkt
		protected T SetPropValue<T>(string propName, T oldValue, T newValue, bool changeState = true)
		{
			// string and byte[] are matched through their underlying type, and the others need an
			// exact typeof(T); any other type falls back to a DbType.Object change.
			object o = oldValue, n = newValue;
			var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (type == typeof(string)) return (T)(object)SetPropValue(propName, (string)o, (string)n, changeState);
			if (type == typeof(byte[])) return (T)(object)SetPropValue(propName, (byte[])o, (byte[])n, changeState);
			if (typeof(T) == typeof(short?)) return (T)(object)SetPropValue(propName, (short?)o, (short?)n, changeState);
			if (typeof(T) == typeof(short)) return (T)(object)SetPropValue(propName, (short)o, (short)n, changeState);
			if (typeof(T) == typeof(int?)) return (T)(object)SetPropValue(propName, (int?)o, (int?)n, changeState);
			if (typeof(T) == typeof(int)) return (T)(object)SetPropValue(propName, (int)o, (int)n, changeState);
			if (typeof(T) == typeof(float?)) return (T)(object)SetPropValue(propName, (float?)o, (float?)n, changeState);
			if (typeof(T) == typeof(float)) return (T)(object)SetPropValue(propName, (float)o, (float)n, changeState);
			if (typeof(T) == typeof(double?)) return (T)(object)SetPropValue(propName, (double?)o, (double?)n, changeState);
			if (typeof(T) == typeof(double)) return (T)(object)SetPropValue(propName, (double)o, (double)n, changeState);
			if (typeof(T) == typeof(DateTime?)) return (T)(object)SetPropValue(propName, (DateTime?)o, (DateTime?)n, changeState);
			if (typeof(T) == typeof(DateTime)) return (T)(object)SetPropValue(propName, (DateTime)o, (DateTime)n, changeState);
			if (typeof(T) == typeof(bool)) return (T)(object)SetPropValue(propName, (bool)o, (bool)n, changeState);
			if (typeof(T) == typeof(byte)) return (T)(object)SetPropValue(propName, (byte)o, (byte)n, changeState);
			if (o.IsEqual(n))
				return oldValue;
			return Changed(propName, n, DbType.Object, changeState) ? newValue : oldValue;
		}

		protected bool Changed(string propName, object propValue, DbType dbtype, bool changeState)
		{
			// Tritt auch bei changeState==false auf!!!!
			if (OnRecordChanged(propName, propValue))
			{
				// State and log are updated only when changeState is true and changing is enabled,
				// yet the method still returns true so the setter stores the new value.
				if (changeState && !disabled)
				{
					// Inserted and UpdateOrInsert stay as they are; only an unchanged record
					// becomes Updated, which through the setter may also mark its master.
					if (UpdateState == UpdateStates.None)
						UpdateState = UpdateStates.Updated;
					ChangedRecords.Add(new SqlParameterData(propName, dbtype, 0, propValue));
					// The record list is told about every logged change.
					RecordList?.DoOnRecordChanged(this, propName, propValue);
				}
				return true;
			}
			return false;
		}

		protected bool Changed(string propName, object propValue, DbType dbtype)
		{
			return Changed(propName, propValue, dbtype, true);
		}

		// DbType nach dem Typ des Werts
		protected bool Changed(string propName, object propValue)
		{
			DbType dbtype;
			// The DbType is chosen from the runtime type, so a null value or a byte becomes
			// DbType.Object, and a boxed int? with a value counts as Int32.
			switch (propValue)
			{
				case string _: dbtype = DbType.String; break;
				case short _: dbtype = DbType.Int16; break;
				case int _: dbtype = DbType.Int32; break;
				case float _: dbtype = DbType.Single; break;
				case double _: dbtype = DbType.Double; break;
				case bool _: dbtype = DbType.Boolean; break;
				case DateTime _: dbtype = DbType.DateTime; break;
				case byte[] _: dbtype = DbType.Binary; break;
				default: dbtype = DbType.Object; break;
			}
			return Changed(propName, propValue, dbtype, true);
		}

		/// <summary>
		/// This override point can reject a change by returning false, which makes SetPropValue
		/// keep the old value.
		/// </summary>
		protected virtual Boolean OnRecordChanged(string propName, object propValue)
		{
			return true;
		}

		/// <summary>
		/// This notifies the record list without touching UpdateState or ChangedRecords.
		/// </summary>
		protected void TriggerPropertyChanged(string propName, object value)
		{
			RecordList?.DoOnTriggeredPropertyChanged(this, propName, value);
		}

		#endregion

		#region data
		/// <summary>
		/// After deserialization the flag is false again, so changing is enabled.
		/// </summary>
		[NonSerialized()]
		private bool disabled = false;

		/// <summary>
		/// The field is read and written directly by Cancel, bypassing the propagation in the
		/// UpdateState setter.
		/// </summary>
		private UpdateStates updateState;
		private Dictionary<string, IRecBase> subRecords;
		#endregion
	}
}
