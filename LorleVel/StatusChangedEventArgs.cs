/*
 * Event data for a status change. The constructors fill only the id, text, names, time and
 * exception, while the message type, progress counters and workflow key are set through properties
 * afterwards.
 */
using System;

namespace LorleVel
{
	// Ereignisargumente für Statusänderung
	public class StatusChangedEventArgs : EventArgs
	{
		public StatusChangedEventArgs()
		{
		}

		public StatusChangedEventArgs(int messId)
		{
			MessId = messId;
		}

		/// <summary>
		/// Chains to the five-parameter constructor, so appName and uhrzeit stay null, and then
		/// adds the exception.
		/// </summary>
		public StatusChangedEventArgs(int messId, string message, string clientName, Exception exception)
			: this(messId, message, clientName)
		{
			Exception = exception;
		}

		public StatusChangedEventArgs(int messId, string message, string clientName = null, string appName = null, DateTime? uhrzeit = null)
		{
			MessId = messId;
			Message = message;
			ClientName = clientName;
			AppName = appName;
			Uhrzeit = uhrzeit;
		}

		public int MessId { get; set; }

		public string Message { get; set; }

		public string ClientName { get; set; }

		public string AppName { get; set; }

		public DateTime? Uhrzeit { get; set; }

		public StatusMessageTyp MessageTyp { get; set; }

		/// <summary>
		/// MaxCnt and CurrCnt are plain counters, and no relation between them is enforced here.
		/// </summary>
		public int MaxCnt { get; set; }

		public int CurrCnt { get; set; }

		public string WorkFlowKey { get; set; }

		// Ausnahme, die zur Fehlermeldung führte
		public Exception Exception { get; set; }
	}
}
