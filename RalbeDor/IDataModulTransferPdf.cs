/*
 * Extends IDataModul with one call that saves a blob from a file.
 */
using System.IO;
using LorleVel;

namespace RalbeDor
{
	public interface IDataModulTransferPdf : IDataModul
	{
		void SaveBefundBlob(FileInfo fileInfo);
	}
}
