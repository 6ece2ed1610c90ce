/*
 * Event data for a finished transfer. Mode and file list are set once in the constructor, and
 * Files holds the caller's own list reference, not a copy.
 */
using System;
using System.Collections.Generic;

namespace LorleVel
{
	// Ereignisargumente für Transferabschluß
	public class TransferCompletedEventArgs : EventArgs
	{
		public TransferCompletedEventArgs(TransferModes transferMode, List<FileInformation> files)
		{
			TransferMode = transferMode;
			Files = files;
		}

		public TransferModes TransferMode { get; }

		public List<FileInformation> Files { get; }
	}
}
