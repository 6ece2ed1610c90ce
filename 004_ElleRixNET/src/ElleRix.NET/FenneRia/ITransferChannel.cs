using System.Collections.Generic;

namespace LorleVel
{
	public enum TransferModes
	{
		Download,
		Upload,
		Delete,
        Move
    }

	public enum SucessModes
	{
		Completed,
		Suspended,
		Error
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
