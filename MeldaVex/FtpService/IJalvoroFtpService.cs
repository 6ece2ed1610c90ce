using System.Collections.Generic;
using LorleVel;

namespace MeldaVex.FtpService
{
	/// <summary>
	/// Enumerates the transfer mode of the Ftp class.
	/// </summary>
	public enum FtpTransferModes
	{
		/// <summary>
		/// Download from the remote FTP service to the local file.
		/// </summary>
		Download,

		/// <summary>
		/// Upload from the local file to the remote FTP service.
		/// </summary>
		Upload,

		/// <summary>
		/// From Delete onward the members name operations rather than transfer directions, so this
		/// enum also serves as an operation kind despite its summary. Values are numbered
		/// implicitly in declaration order: Download is 0, Upload 1, Delete 2, and so on up to Move
		/// at 6. Because Download is 0, it is also the value of any field that was never assigned.
		/// Inserting a member anywhere but the end renumbers every member after it, which changes
		/// any value that is stored or compared as a number.
		/// </summary>
		Delete,

		/// <summary>
		/// Shares its name with the ChangeDir operation on IFtpService; its value is 3.
		/// </summary>
		ChangeDir,
		/// <summary>
		/// Named after the GetFileInfo operation on IFtpService; its value is 4.
		/// </summary>
		FileInfo,
		/// <summary>
		/// Named after the GetFileList operation on IFtpService; its value is 5.
		/// </summary>
		FileList,
		/// <summary>
		/// Last member, with value 6. New members go after it so that existing numeric values stay
		/// unchanged.
		/// </summary>
		Move
	}

	/// <summary>
	/// Enumerates the success status of the Ftp class.
	/// </summary>
	public enum FtpSucessModes
	{
		/// <summary>
		/// Transfer completed successfully.
		/// </summary>
		Completed,

		/// <summary>
		/// Transfer is in progress.
		/// </summary>
		InProgress,

		/// <summary>
		/// Transfer was suspended, probably waiting for a network connection to resume.
		/// </summary>
		Suspended,

		/// <summary>
		/// An error occured, see ErrorMessage property for details.
		/// </summary>
		Error
	}

	/// <summary>
	/// Interface to the FtpService class.
	/// </summary>
	public interface IJalvoroFtpService
	{
		#region Public Events

		/// <summary>
		/// This event fires when a transfer has been completed.
		/// </summary>
		event TransferCompletedEventHandler TransferCompleted;

		#endregion Public Events

		#region Public Methods

		/// <summary>
		/// Cancel the current transfer.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Disconnect from the FTP service.
		/// </summary>
		void CloseConnection();

		/// <summary>
		/// Connect to the FTP server with the established parameters.
		/// </summary>
		/// <param name="localPath">an existing local directory to download the files
		/// to.</param>
		/// <param name="remotePath">Full remote directory to collect the files from.</param>
		/// <param name="transferMask">File mask specifying the files to be transferred.</param>
		/// <returns>An indicator that the connection attempt was successful or faied.</returns>
		bool Connect( string localPath, string remotePath, string transferMask );

		/// <summary>
		/// Connect to an FTP server and set the root folder.
		/// </summary>
		/// <returns>An indicator that the connection attempt was successful or failed.</returns>
		bool Connect( string rootDir );

		/// <summary>
		/// Sends files to the FTP service.
		/// </summary>
		/// <param name="fileNames"></param>
		bool Upload( string[] fileNames );

		/// <summary>
		/// Receives a list of files from the ftp service.
		/// </summary>
		/// <returns></returns>
		List<FileInformation> Download( FileInformation[] fileNames );

		/// <summary>
		/// Receives a list of files from the ftp service filtered by the supplied
		/// wildcard file mask.
		/// </summary>
		/// <returns></returns>
		List<FileInformation> Download( FileInformation[] fileNames, string mask );

		/// <summary>
		/// Receive the data as a file with the given name.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		bool DownloadFile( string fileName, string remoteDir, string destDir );

		/// <summary>
		/// Download the supplied list of files from the remote directory to the local
		/// directory.
		/// </summary>
		/// <param name="fileNames"></param>
		/// <returns></returns>
		int DownloadFiles( string[] fileNames, string remoteDir, string destDir );

		/// <summary>
		/// Delete the named files from the ftp service folder.
		/// </summary>
		bool DeleteFiles( string ftpDir, string[] fileNames );

		/// <summary>
		/// Get the length of the named file from the host in bytes or 0 if the file does not exist.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		long GetFileSize( string ftpDir, string fileName );

		/// <summary>
		/// Return the current root directory.
		/// </summary>
		string GetRootDir();

		/// <summary>
		/// Search the remote file tree and return the length of the named file in bytes,
		/// or 0 if the file is not found.
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		long GetDirFileSize( string filename );

		/// <summary>
		/// Return a list of available files for download.
		/// </summary>
		FileInformation[] GetFileList( string directory, string filemask );

		/// <summary>
		/// Indicates whether files are available for transfer.
		/// </summary>
		bool FilesAvailable();

		/// <summary>
		/// Rename the named file.
		/// </summary>
		/// <param name="oldFilename"></param>
		/// <param name="newFilename"></param>
		/// <returns></returns>
		bool RenameFile( string oldFilename, string newFilename );

		/// <summary>
		/// Download the update from the ftp server.
		/// </summary>
		/// <param name="destPath"></param>
		bool DownloadUpdate( string destPath, string version );

		/// <summary>
		/// Upload the installed version to the ftp server.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="deviceName"></param>
		/// <param name="version"></param>
		void UploadVersion( string username, string deviceName, string version );

		/// <summary>
		/// Create directory
		/// </summary>
		/// <param name="dir"></param>
		bool MakeDir( string dir );

		/// <summary>
		/// Check to see if FTP directory exists
		/// </summary>
		/// <param name="dir"></param>
		bool DirectoryExists( string dir );

		#endregion Public Methods
	}
}
