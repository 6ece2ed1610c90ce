namespace MiraVex
{
	/// <summary>
	/// Receives a shared file of AppChim that was requested with AndroidContentConnection.LoadFile.
	/// </summary>
	public interface ISharedFileRecipient
	{
		/// <summary>
		/// The content of the requested file arrived from the ContentProviderService.
		/// </summary>
		/// <param name="file">the file as it was requested (relative to AppChim's data folder)</param>
		/// <param name="content">the file's lines, each ended by a line feed</param>
		void SharedFileReceived(string file, string content);
	}
}
