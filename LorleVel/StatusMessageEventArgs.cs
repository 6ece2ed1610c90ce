using System;

namespace LorleVel
{
	// Statusmeldungen im Format Nachricht + Wert
	public class StatusMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Both values are fixed at construction; MessTxt returns the same text as Message.
		/// </summary>
		public StatusMessageEventArgs(int messId, string message)
		{
			MessId = messId;
			Message = message;
		}

		public int MessId { get; }

		public string Message { get; }

		// Name, unter dem das Objektmodul den Text liest
		public string MessTxt => Message;
	}
}
