using System;

namespace LorleVel
{
	// Beschreibt eine Datei eines Übertragungskanals
	public class FileInformation
	{
		/// <summary>
		/// Unset fields stay null, 0 and DateTime.MinValue.
		/// </summary>
		public string Filename { get; set; }

		public long Size { get; set; }

		public DateTime Modified { get; set; }
	}
}
