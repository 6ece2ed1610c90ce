using System;
using System.Collections.Generic;
using System.IO;
using LorleVel;

namespace MeldaVex.FtpService
{
	/// <summary>
	/// Signature for the OnFtpEvent event on IFtpService, which fires during a transfer to update
	/// the client status. The sender is the object raising the event, and e carries the transfer
	/// details as FtpTransferEventArgs. This is a custom delegate rather than
	/// EventHandler&lt;T&gt;, so every handler attached to OnFtpEvent must match exactly this
	/// signature. Changing its parameters breaks all existing subscribers.
	/// </summary>
	public delegate void FtpEventHandler( object sender, FtpTransferEventArgs e );

	/// <summary>
	/// Interface to the generic Ftp service class that connects to the desired 
	/// virtual host, tests file exists and manages file transfers.
	/// </summary>
	public interface IFtpService : IDisposable
	{
		#region Public Methods

		/// <summary>
		/// Connect to the FTP server with the established parameters.
		/// </summary>
		/// <returns></returns>
		bool Connect();

		/// <summary>
		/// Connect to the FTP server with the supplied parameters. This method should be used
		/// if credentials are passed from the Web Api parameters (from another server).
		/// </summary>
		bool Connect( FtpParams ftpParams );

		/// <summary>
		/// Connect to the FTP/SFTP server with the supplied parameters.
		/// </summary>
		bool Connect( string host, string rootDir, string user, string password, int? port );

		/// <summary>
		/// Set the FTP credentials.
		/// </summary>
		void SetCredentials( FtpParams ftpParams );

		/// <summary>
		/// True if the connection to the server is open.
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// Close the FTP connection.
		/// </summary>
		void Disconnect();

		/// <summary>
		/// Cancel the current transfer.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Create directory
		/// </summary>
		/// <param name="dir"></param>
		bool MakeDir( string dir );

		/// <summary>
		/// Check to see if FTP directory exists.
		/// </summary>
		/// <param name="dir"></param>
		bool DirectoryExists( string dir );

		/// <summary>
		/// Change FTP folders.
		/// </summary>
		bool ChangeDir( string dir );

		/// <summary>
		/// Change directory back to default starting directory
		/// </summary>
		/// <returns></returns>
		bool ChangeToRootDir();

		/// <summary>
		/// Test to see if FTP file exists.
		/// </summary>
		bool FileExists( string fileName );

		/// <summary>
		/// Get the ftp path of the current directory.
		/// </summary>
		/// <returns></returns>
		string GetWorkDir();

		/// <summary>
		/// Return a list of available files for download.
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		IList<FileInformation> GetFileList( string directory );

		/// <summary>
		/// Return a list of available files for download filtered by the wildcard
		/// mask.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		IList<FileInformation> GetFileList( string directory, string mask );

		/// <summary>
		/// Upload stream to FTP. 
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="fileName"></param>
		bool Upload( Stream stream, string fileName );

		/// <summary>
		/// Upload file to FTP.
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="remoteDir"></param>
		bool Upload( string filePath, string remoteDir = "." );

		/// <summary>
		/// Download a file to the chosen local directory.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="localDir"></param>
		/// <returns>False if transfer is cancelled.</returns>
		bool Download( string fileName, string localDir );

		/// <summary>
		/// Download a file to the chosen local directory.
		/// </summary>
		/// <param name="fileInfo"></param>
		/// <param name="localDir"></param>
		/// <returns>False if transfer is cancelled.</returns>
		bool Download( FileInformation fileInfo, string localDir );

		/// <summary>
		/// Delete the named file from the current FTP directory.
		/// </summary>
		bool Delete( string filename );

		/// <summary>
		/// Move the source file in the current directory to a new destination directory.
		/// </summary>
		bool Move( string source, string destination );

		/// <summary>
		/// Returns the file information for the specified filename.
		/// </summary>
		FileInformation GetFileInfo( string fileName );

		/// <summary>
		/// Fires during the transfer to update the client status.
		/// </summary>
		event FtpEventHandler OnFtpEvent;

		#endregion Public Methods
	}
}
