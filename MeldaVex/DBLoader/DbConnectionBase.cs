/*
 * Posts a record inside a transaction and, on devices that are not a PC, adds a MOBILECHANGES row
 * describing that change. DoOnPostChanges hands the event's transaction and record to
 * InternalPostRecord. That method first builds the change entry through FillChangesEntry, which
 * raises status message 101. It then posts the record, posts the entry and bumps the PostLog
 * counters. All database access goes through the controller passed in, so Controller, DevInfo and
 * DbConn are null when Ctrl isn't a DbController.
 */
using System;
using System.Text.RegularExpressions;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;
using BraneRa;

namespace MeldaVex.DBLoader;

public class DbConnectionBase : CtrlBaseModul
{
	/// <summary>
	/// Description of MOBILECHANGES, fetched once in the constructor. When it is null,
	/// InternalPostRecord posts records without logging or counting them.
	/// </summary>
	private readonly TableDescription tableChanges;

	protected DbController? Controller => Ctrl as DbController;

	protected IDevInfo? DevInfo => Controller?.DevInfo;

	protected IDbConnectionModul? DbConn => Controller?.DbConnection;

	public PostLog? PostLog { get; private set; }

	public event StatusMessageEventHandler? OnStatusMessage;

	public DbConnectionBase(DbController cont)
		: base(cont)
	{
		PostLog = new PostLog();
		TablesMobileChanges tablesMobileChanges = new TablesMobileChanges();
		tableChanges = tablesMobileChanges.GetTableDescription("MOBILECHANGES");
	}

	protected int GetNextId(IDataTransaction trans = null)
	{
		return DevInfo.DbLoader.GetNextId(trans);
	}

	protected int GetGenerator(IDataTransaction trans, string genName)
	{
		// genName is spliced into the SQL text, so it must be an identifier: a letter or
		// underscore first, then letters, digits, _ or $. Null or anything else throws before the
		// query runs. GEN_ID(name, 1) steps the generator by one and returns the new value.
		if (!Regex.IsMatch(genName ?? "", "^[A-Za-z_][A-Za-z0-9_$]*$"))
		{
			throw new ArgumentException("Invalid generator name", nameof(genName));
		}
		object obj = trans.ExecuteScalar("SELECT GEN_ID(" + genName + ", 1) FROM rdb$database");
		return Convert.ToInt32(obj);
	}

	protected bool DoOnPostChanges(object sender, PostEventArgs<IRecBase> e)
	{
		return InternalPostRecord(e.Transaction, e.Record);
	}

	protected virtual bool InternalPostRecord(IDataTransaction trans, IRecBase record)
	{
		// Exactly one of these flags is 1 when the state is Deleted, Inserted or Modified. They
		// are taken before the post, so the counters reflect the state the record arrived with.
		int num = ((record.UpdateState == RecordBase.UpdateStates.Deleted) ? 1 : 0);
		int num2 = ((record.UpdateState == RecordBase.UpdateStates.Inserted) ? 1 : 0);
		int num3 = ((record.UpdateState == RecordBase.UpdateStates.Modified) ? 1 : 0);
		PostLog.Error = false;
		EMobilechanges eMobilechanges = FillChangesEntry(record as IRecChangeInfo, trans);
		if (trans.PostUpdates(record.Table, record))
		{
			if (tableChanges == null)
			{
				return true;
			}
			if (eMobilechanges != null)
			{
				if (!eMobilechanges.Referenzid.HasValue)
				{
					eMobilechanges.Referenzid = 0;
				}
				eMobilechanges.Id = GetNextId(trans);
				if (trans.PostUpdates(eMobilechanges.Table, eMobilechanges))
				{
					PostLog.CntDeletes += num;
					PostLog.CntInserts += num2;
					PostLog.CntUpdates += num3;
				}
			}
			return true;
		}
		PostLog.Error = true;
		return false;
	}

	protected EMobilechanges? FillChangesEntry(IRecChangeInfo? record, IDataTransaction trans)
	{
		if (record == null)
		{
			return null;
		}
		if (DevInfo.Config.IsPc)
		{
			return null;
		}
		try
		{
			EMobilechanges eMobilechanges = new EMobilechanges
			{
				Table = tableChanges,
				Datum = DateTime.Now,
				Idrange = DevInfo.DbLoader.DieserAnwender.Idrange,
				State = (short)record.UpdateState,
				Referenzid = record.Id,
				Objekt = record.Objekt,
				Tabid = record.Table?.TableId
			};
			eMobilechanges.Id = GetNextId(trans);
			if (string.IsNullOrEmpty(eMobilechanges.Objekt))
			{
				eMobilechanges.Objekt = DevInfo.Config.GetUserProperty("Objektnummer").ToString();
			}
			// Table ids above 1000 are reduced by 1000 for the log entry, so 1012 is stored as 12.
			if (eMobilechanges.Tabid > 1000)
			{
				EMobilechanges eMobilechanges2 = eMobilechanges;
				eMobilechanges2.Tabid = (short?)(eMobilechanges2.Tabid - 1000);
			}
			if (record.UpdateState == RecordBase.UpdateStates.Inserted)
			{
				eMobilechanges.Msg = "Neuanlage " + record.Table?.Tablename + ": " + record.GetChangeInfo();
			}
			else if (record.UpdateState == RecordBase.UpdateStates.Deleted)
			{
				eMobilechanges.Msg = "Gelöscht " + record.Table?.Tablename + ": " + record.GetChangeInfo();
			}
			else if (record.UpdateState == RecordBase.UpdateStates.Modified)
			{
				eMobilechanges.Msg = "Änderung " + record.Table?.Tablename + ": " + record.GetChangeInfo();
			}
			InvokeStatusMessage(101, eMobilechanges.Msg);
			return eMobilechanges;
		}
		catch (Exception ex)
		{
			ErrorCollector instance = SingletonProvider<ErrorCollector>.Instance;
			instance.Add(ex, DalnoNor.MessageStatus.Failed, null);
			return null;
		}
	}

	protected void InvokeStatusMessage(int messid, string messtxt)
	{
		OnStatusMessage?.Invoke(this, new StatusMessageEventArgs(messid, messtxt));
	}
}
