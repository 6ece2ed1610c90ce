/*
 * Holds the FTP account data read from an XML file. The file constructor deserializes a temporary
 * instance with XmlSerializer and copies its values into this one through Clone.
 */
using System.IO;
using System.Xml.Serialization;
using MeldaVex.GZip;

namespace MeldaVex.FtpService
{
	/// <summary>
	/// Zugangsdaten des FTP-Servers, gespeichert in ftp.xml.
	/// </summary>
	public class FtpParams : AccountParams
	{
		public FtpParams()
		{
		}

		public FtpParams(string xmlFile)
		{
			using (var reader = new StreamReader(xmlFile))
			{
				Clone((FtpParams)new XmlSerializer(typeof(FtpParams)).Deserialize(reader));
			}
		}

		public string FtpServer { get; set; }

		public string FtpRootDir { get; set; }

		public string FtpKey { get; set; }

		public bool Ssh { get; set; }

		public int? Port { get; set; }

		public override void Clone(AccountParams source)
		{
			base.Clone(source);
			// The base account fields are always copied; the FTP fields only when the source is an
			// FtpParams.
			if (source is FtpParams ftp)
			{
				FtpServer = ftp.FtpServer;
				FtpRootDir = ftp.FtpRootDir;
				FtpKey = ftp.FtpKey;
				Ssh = ftp.Ssh;
				Port = ftp.Port;
			}
		}
	}
}
