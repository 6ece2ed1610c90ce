using System.Collections.Generic;

namespace LorleVel
{
	/// <summary>
	/// ReceiveOnly and SendOnly are the same values as Download and Upload, so a switch may list
	/// only one name of each pair.
	/// </summary>
	public enum TransferModes
	{
		Download,
		Upload,
		Delete,
        Move,
        // Bereitschaft des Kanals: nach Zeitplan, sofort
        Timer,
        RealTime,
        // Namen, unter denen die Aufrufer die Richtungen führen
        ReceiveOnly = Download, SendOnly = Upload
    }

	/// <summary>
	/// Okay is the same value as Completed (0), so a switch may list only one of them.
	/// </summary>
	public enum SucessModes
	{
		Completed,
		Suspended,
		Error,
        // Namen, unter denen die Aufrufer die Zustände führen
        Okay = Completed
    }

	public interface ITransferChannel : IPublisher
	{
		bool Configuration(bool enabled);

		ChannelStatus GetChannelStatus();

		bool PrepareConnection(bool readFileList, bool retryChannels);

		int SendFiles();

        List<FileInformation> ReceiveFiles();

		bool DeleteFiles(string subDir, string[] filenames);

        bool DeleteFiles(string subDir, string filemask);

        bool CloseConnection();

		void Cancel();

		bool IsActive();

		bool IsEnabled();

		bool IsReady(TransferModes transferMode);

		string Name();

		event TransferCompletedEventHandler TransferCompleted;

        event FileTransferCompletedEventHandler FileTransferCompleted;
    }
}
