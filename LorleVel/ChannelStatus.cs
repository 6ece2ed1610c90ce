/*
 * State of a transfer channel: connection, files waiting, and counts of downloaded and uploaded
 * files.
 */
namespace LorleVel
{
	// Zustand eines Übertragungskanals
	public class ChannelStatus
	{
		public bool ConnectionOk { get; set; }

		public bool FilesAvailable { get; set; }

		public int CountDownloaded { get; set; }

		public int CountUploaded { get; set; }
	}
}
