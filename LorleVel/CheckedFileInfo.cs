using System.IO;

namespace LorleVel
{
	// Eintrag einer Dateiauswahl (Datei oder Ordner in einer Baumebene), der angehakt werden kann
	public class CheckedFileInfo : ISelectable
	{
		private readonly bool isProtected;

		/// <summary>
		/// level is the depth of the entry in the tree.
		/// </summary>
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

		/// <summary>
		/// 0 for directories and for files that no longer exist.
		/// </summary>
		public long FileSize => FileInfo is FileInfo fi && fi.Exists ? fi.Length : 0;

		// ein Ordner ohne Einträge
		public bool IsEmpty => FileInfo is DirectoryInfo di && (!di.Exists || !di.EnumerateFileSystemInfos().GetEnumerator().MoveNext());

		// der Ordner ist in der Baumansicht aufgeklappt
		public bool DirectoryOpen { get; set; }

		public object GetKey()
		{
			// The full path is the key, so two entries for the same path count as one.
			return FileInfo.FullName;
		}

		public object GetName()
		{
			return FileInfo.Name;
		}

		// geschützte Dateien werden nur verschlüsselt weitergegeben
		public bool IsProtected()
		{
			return isProtected;
		}
	}
}
