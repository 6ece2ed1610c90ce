/*
 * Event arguments for one finished file transfer: transfer mode, success mode, file name and
 * message text, all set in the constructor and read-only afterwards.
 */
using System;

namespace LorleVel
{
	// Ereignisargumente für FileTransfer einer einzelnen Datei
	public class FileTransferCompletedEventArgs : EventArgs
	{
		public FileTransferCompletedEventArgs(TransferModes transferMode, SucessModes sucess, string filename, string messageString)
		{
			TransferMode = transferMode;
			Sucess = sucess;
			Filename = filename;
			MessageString = messageString;
		}

		public TransferModes TransferMode { get; }

		public SucessModes Sucess { get; }

		public string Filename { get; }

		public string MessageString { get; }
	}
}
