/*
 * Sync handler for PDF report files, with two jobs chosen by task id and device role. On the
 * server, PDF files in the DAT folder are handed to the "DataTransferPdf" data module, but only if
 * the licence check in the constructor passed. On non-PC devices, report files changed since their
 * recorded last access are serialized to XML in the LOG folder and a log transfer task is queued.
 * The tracking list is then rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using QuaneNo.Records;
using LorleVel;
using RalbeDor;
using MeldaVex.DBLoader;
using JALVORO.Engine.SyncWorker;
using MeldaVex.PlattformExtensions;

namespace JALVORO.Engine.SyncHandler
{
	/// <summary>
	/// Behandelt das Senden und Empfangen von Pdf-Dateien
	/// </summary>
	public class SyncPdfHandler : SyncBase
	{
		/// <summary>
		/// Loaded lazily by DataPdf. It stays null if the module is missing or of another type, and
		/// then saving is skipped.
		/// </summary>
		private IDataModulTransferPdf dataPdf;
	    private readonly bool isLicencedPdf;

		public SyncPdfHandler(ControllerBase cont) :
			base(cont)
		{
            // Only an IBeldadexConfiguration can grant the licence; any other configuration counts
            // as unlicensed.
            if (DevInfo.Config is IBeldadexConfiguration)
            {
                isLicencedPdf = (DevInfo.Config as IBeldadexConfiguration).IsLicenced("PdfBefunde", true);
            }
            else
            {
                isLicencedPdf = false;
            }
        }

		protected IDataModulTransferPdf DataPdf
		{
			get
			{
				return dataPdf ?? (dataPdf = Ctrl.DataProvider.GetDataModul("DataTransferPdf") as IDataModulTransferPdf);
			}
		}

		/// <summary>
		/// Returning false lets the executer offer the task to the next handler in its list.
		/// </summary>
		protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
		{
			if (syncTask.TaskId == SyncTask.ST_CHECKPDF && DevInfo.IsServer)
			{
				return ReadPcPdfFiles();
			}
			if (syncTask.TaskId == SyncTask.ST_CHECK_ANDROID_PDF && !DevInfo.Config.IsPc)
			{
				return ResendChangedPdfFiles(taskExecuter);
			}
			return false;
		}

		private bool ResendChangedPdfFiles(SyncTaskExecuter syncTaskExecuter)
		{
			const int MaxDays = 3;

			// Writes "1_<DeviceName>_DAT_<id>.xml" into LOG, deleting an older file of that name
			// first. It then raises LastAccess to the file's write time, so the same file version
			// is not sent again.
			void PrepareForSend(BefundChanges befund, FileInfo fi)
			{
				var xmlFileName = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"),
					"1_" + DevInfo.Config.DeviceName + "_DAT_" + befund.Id + ".xml");
				if (File.Exists(xmlFileName)) File.Delete(xmlFileName);

				var saveData = new RecordBlobDaten
				{
					Id = befund.Id,
					Objekt = befund.Objekt,
					Datum = fi.LastWriteTime,
					Name = befund.Name,
					Filename = fi.Name,
					Extension = fi.Extension,
					Data = MHOsExtensions.SaveToByteArray(fi.FullName)
				};


				var ser = new XmlSerializer(saveData.GetType());
				using (var outFile = new StreamWriter(xmlFileName))
				{
					ser.Serialize(outFile, saveData);
				}

				befund.LastAccess = fi.LastWriteTime;
			}

			var changesBefunde = HlpBefundListe.GetChangedBefunde(DevInfo.Config.DataPath);

			var newList = new List<BefundChanges>();

			try
			{
				var anySend = false;
				foreach (var chBefund in changesBefunde)
				{
					var blob = BlobFileFinder.GetBlobfile(Path.Combine(DevInfo.Config.DataPath, "DAT"), chBefund.Id.ToString(), chBefund.Filename,
						chBefund.Name);

					// Entries without a file are not added to newList either, so they drop out of
					// the rewritten list.
					if (blob == null || !blob.Exists) continue; //Datei im Befund nicht vorhanden

					if (blob.LastWriteTime > chBefund.LastAccess)
					{
						PrepareForSend(chBefund, blob);
						anySend = true;
					}

					// This check uses LastAccess after PrepareForSend may have raised it. An entry
					// whose LastAccess is 4 days old is dropped, and one from 2 days ago is kept.
					if (chBefund.LastAccess > DateTime.Now.AddDays(-MaxDays))
					{
						newList.Add(chBefund);
					}
				}

				if (anySend)
				{
					// The task goes to the end of the executer's queue, so it runs later in the
					// same queue pass.
					syncTaskExecuter.AddSyncTask(new SyncTask(SyncTask.ST_TRANSFER_LOG_FILES));
				}
			}
			finally
			{
				// Runs even after an exception, so in that case the list holds only the entries
				// handled so far.
				HlpBefundListe.WriteNewBefundList(DevInfo.Config.DataPath, newList);
			}
			return true;
		}

		private bool ReadPcPdfFiles()
		{ 
			if (!DevInfo.IsServer) return true; //Nur auf dem Server ausführen

			var dirInfo = new DirectoryInfo(Path.Combine(DevInfo.Config.DataPath, "DAT"));
			var files = dirInfo.GetFiles("*.pdf");

		    // Without the licence nothing is imported, and status 6 is raised only when at least
		    // one PDF is present.
		    if (!isLicencedPdf && files.Length > 0)
		    {
		        Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(6,
		            "PDF-Befunde nicht freigeschaltet! - PDF-Datei wird NICHT importiert"));
		        return true;
		    }

            foreach (var file in files)
			{
				SyncState.WorkDone = true;
				DataPdf?.SaveBefundBlob(file);
			}

			return true;
		}

		
	}
}
