/*
 * DbError records a failed database operation together with the exception and, optionally, the
 * record involved, and builds its message once, in the constructor, through WcErrors. WcErrors
 * takes the table name from the record and looks for a "WCCONSTR_" constraint marker in the
 * exception text. When the marker is found, the record's HandleEntityError turns the constraint
 * name into the message. GlobalContentHolder only carries shared values between callers.
 */
using System;
using System.Collections.Generic;
using LorleVel;

namespace MeldaVex.DBConnection
{
	public class DbError
	{
		private readonly string message;

		public DbError(Exception exception, IRecBase record = null)
		{
			Exception = exception;
			Record = record;
			// This must run after Exception and Record are assigned, because MakeErrorMessage
			// reads both and also fills Table.
			message = WcErrors.MakeErrorMessage(this);
		}

		public Exception Exception { get; }
		public IRecBase Record { get; }
		public string Table { get; set; }

		public override string ToString()
		{
			// Without a record, Table stays null, so the result is ":" followed by the exception
			// message.
			return Table + ":" + message;
		}
	}

	public static class WcErrors
	{
		public static string MakeErrorMessage(DbError dbError)
		{

			if (dbError.Record != null)
			{
				dbError.Table = dbError.Record?.Table?.Tablename;
				// A marker at index 0 is not used, because only i > 0 takes the constraint path.
				int i = dbError.Exception.Message.IndexOf("WCCONSTR_", StringComparison.InvariantCultureIgnoreCase);
				if (i > 0)
				{
					int p = dbError.Exception.Message.IndexOf(" ", i, StringComparison.InvariantCultureIgnoreCase);
					if (p < 0) p = dbError.Exception.Message.Length;
					// Nine characters skip the "WCCONSTR_" prefix, and the name runs to the next
					// space or to the end of the message; for example "x WCCONSTR_FK_A failed"
					// yields "FK_A".
					return dbError.Record.HandleEntityError(dbError.Exception.Message.Substring(i + 9, p - i - 9), dbError.Exception);
				}
			}
			return dbError.Exception.Message;
		}
	}

	public class GlobalContentHolder
	{
		public LorleVel.IResultListener ResultListener { get; set; }
		public object CallingView { get; set; }
		public string BarcodeText { get; set; }
		public List<IRecBase> RecordsToRefresh { get; set; }
		public object MangelInhalt { get; set; }
		public object EditRecord { get; set; }
	}

}
