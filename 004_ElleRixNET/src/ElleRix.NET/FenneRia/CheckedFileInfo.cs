using System.IO;

namespace LorleVel
{
	// Eintrag einer Dateiauswahl (Datei oder Ordner in einer Baumebene), der angehakt werden kann
	public class CheckedFileInfo
	{
		private readonly bool isProtected;

		public CheckedFileInfo(FileSystemInfo fileInfo, int level, bool isProtected)
		{
			FileInfo = fileInfo;
			Level = level;
			this.isProtected = isProtected;
		}

		public FileSystemInfo FileInfo { get; }

		public int Level { get; }

		public bool Checked { get; set; }

		public bool IsFile => FileInfo is FileInfo;

		public long FileSize => FileInfo is FileInfo fi && fi.Exists ? fi.Length : 0;

		// geschützte Dateien werden nur verschlüsselt weitergegeben
		public bool IsProtected()
		{
			return isProtected;
		}
	}
}
